/*
 * Holds the layout and asset settings for a drag exercise as serialized fields on a Unity
 * component, and exposes them through properties. Every property only reads its field, except
 * PositionText and PositionTarget, which can also be written at runtime. Nothing here computes or
 * checks a value, so any ranges or meanings come from the code that reads them.
 */
using UnityEngine;

namespace DragEngines
{
    public class DragData : MonoBehaviour
    {
        /// <summary>
        /// Asset references are assigned in the Inspector; an unassigned one makes its property
        /// compare equal to null, so readers have to allow for that.
        /// </summary>
        [SerializeField]
        private GameObject bgTarget;
        [SerializeField]
        private GameObject imageBetweenTarget;
        [SerializeField]
        private TextMesh textMesh;
        [SerializeField]
        private AudioClip soundRelease;

        [SerializeField]
        private Vector3 positionText;
        [SerializeField]
        private Vector3 positionTarget;

        /// <summary>
        /// The values after = are defaults that Unity applies only when the component is added or
        /// reset; once serialized, the Inspector values replace them, so editing a literal here
        /// does not change existing scenes or prefabs.
        /// </summary>
        [SerializeField]
        private float boundsXDefault = 1.674f;
        [SerializeField]
        private float marginLeftText = 0.5f;
        [SerializeField]
        private float marginTopText = 0.5f;
        [SerializeField]
        private float marginLeftTarget = 0.2f;
        [SerializeField]
        private float marginTopTarget = 0.5f;
        [SerializeField]
        private float paddingTargetLeft = 0.2f;
        [SerializeField]
        private float paddingTargetTop = 0.7f;
        [SerializeField]
        private float maxWidthTexts = 12f;
        [SerializeField]
        private float maxWidthTargets = 12f;
        /// <summary>
        /// Both centring flags default to true, while closeToFail defaults to false as an
        /// unassigned bool.
        /// </summary>
        [SerializeField]
        private bool isCenterTextsX = true;
        [SerializeField]
        private bool isCenterTargetsX = true;
        [SerializeField]
        private bool closeToFail;

        public GameObject BgTarget
        {
            get { return bgTarget; }
        }

        public TextMesh TextMesh
        {
            get
            {
                return textMesh;
            }
        }

        public AudioClip SoundRelease
        {
            get
            {
                return soundRelease;
            }
        }

        public float BoundsXDefault
        {
            get
            {
                return boundsXDefault;
            }
        }

        public float MarginLeftText
        {
            get
            {
                return marginLeftText;
            }
        }

        public float MarginLeftTarget
        {
            get
            {
                return marginLeftTarget;
            }
        }

        public float PaddingTargetLeft
        {
            get
            {
                return paddingTargetLeft;
            }
        }

        public float PaddingTargetTop
        {
            get
            {
                return paddingTargetTop;
            }
        }

        public float MarginTopText
        {
            get
            {
                return marginTopText;
            }
        }

        public float MarginTopTarget
        {
            get
            {
                return marginTopTarget;
            }
        }

        public float MaxWidthTexts
        {
            get
            {
                return maxWidthTexts;
            }
        }

        public float MaxWidthTargets
        {
            get
            {
                return maxWidthTargets;
            }
        }

        public bool IsCenterTextsX
        {
            get
            {
                return isCenterTextsX;
            }
        }

        public bool IsCenterTargetsX
        {
            get
            {
                return isCenterTargetsX;
            }
        }

        public GameObject ImageBetweenTarget
        {
            get
            {
                return imageBetweenTarget;
            }
        }

        /// <summary>
        /// PositionText and PositionTarget are the only properties with setters, so these two
        /// vectors are the only settings other code can change after loading; the setters store the
        /// value as given, with no checks.
        /// </summary>
        public Vector3 PositionText
        {
            get
            {
                return positionText;
            }
            set
            {
                positionText = value;
            }
        }

        public Vector3 PositionTarget
        {
            get
            {
                return positionTarget;
            }
            set
            {
                positionTarget = value;
            }
        }

        /// <summary>
        /// Read-only, so this value can only come from the serialized field.
        /// </summary>
        public bool CloseToFail
        {
            get
            {
                return closeToFail;
            }
        }
    }
}
