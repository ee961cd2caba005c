/*
 * Runs an exercise in which words are dragged onto hollows laid over a background image. Each
 * HollowItem yields a draggable text plus a correct target and a false target, both cloned from
 * bgTarget and placed where the item says. Init builds and lays out everything, then
 * InteractiveControl, run every frame, tests collider overlaps. A text touching any false target,
 * or a wrong target, hides the exercise and reports failure, while a text on its own target is
 * locked and snapped there. Once every item is joined, CheckSuccess hides everything and
 * dispatches SUCCESS.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DragEngines;

public class DragTextToImageWithHollowsEngine : EngineCommon
{
    [Header("-- Own Assets --")]
    [SerializeField]
    private GameObject backgroundImage;
    [SerializeField]
    private TextMesh textMeshDrag;
    [SerializeField]
    private GameObject bgTarget;
    [SerializeField]
    private AudioClip soundRelease;
    [SerializeField]
    private bool isCenterTextsX = true;
    [SerializeField]
    private float marginLeftDragText = 0.5f;
    [SerializeField]
    private float marginLeftTarget = 0.5f;
    [SerializeField]
    private float marginBottomTargetText = 0.1f;
    [SerializeField]
    private float marginTopDragTextOnSuccess;

    [SerializeField]
    private Vector3 scaleTarget = new Vector3(1, 1, 1);
    [SerializeField][Header("-- Own Properties --")]
    private HollowItem[] dataItems;
    [SerializeField]
    private Vector3 positionText;
    [SerializeField]
    private Vector3 positionBackground;
    [SerializeField]
    private bool isCenterBackground = true;

    /// <summary>
    /// Built by Init in dataItems order, then shuffled by SetPositionsText; falseTargets is never
    /// shuffled, so after Init the two lists match only in count, not item by item.
    /// </summary>
    private List<ItemData> items;
    private List<GameObject> falseTargets;

    private bool isInit;
    private bool checkHideCompleted;
    private float widthTexts;
    private float posYbackground;

    private GameObject background;

    private static readonly float Z_SIZE_COLLIDER = 2.0f;
    private static readonly float INCREMENT_OVER = 0.09f;

    const float DURATION_ITEM = 0.5f;
    const float DELAY_ITEM = 0.60f;

    const float DELAY_DESTROY_MAGIC = 1f;
    const float DELAY_DESTROY = 0.5f;

    /// <summary>
    /// Only the y of positionBackground changes, and Init reads it when placing the background, so
    /// this must be called before Init to take effect.
    /// </summary>
    public void SetPosYbackground(float value)
    {
        Debug.Log("\n>>>>>>>>>>>>>>>>value " + value ); 

        this.positionBackground.y = value;
    }

    /// <summary>
    /// Inicializa todos los elementos
    /// </summary>
    /// <param name="questionText">Enunciado del ejercicio</param>
    /// <param name="soundQuestion">Sonido del enunciado</param>
    /// <param name="dataItems">Palabras para arrastrar con las posiciones de sus huecos</param>
    /// <param name="backgroundImage">Imagen de fondo</param>
    /// <param name="id">Identificador de la actividad</param>
    public void Init(string questionText = "", AudioClip soundQuestion = null, HollowItem[] dataItems = null, GameObject backgroundImage = null, int id = 0)
    {
        // Non-null or non-zero arguments replace the serialized values; with the defaults, the
        // Inspector's dataItems, sound, background and id are used.
        increaseDragCollider = false;

        if (dataItems != null)
            this.dataItems = dataItems;  
        if (soundQuestion != null)
            this.soundQuestion = soundQuestion;
        if (backgroundImage != null)
            this.backgroundImage = backgroundImage;    
        if (id != 0)
            this.id = id;        

        MakePopupItems();

        MakeQuestion(questionText, soundQuestion);

        items = new List<ItemData>();
        falseTargets = new List<GameObject>();
        this.isInit = this.checkHideCompleted = false;
        this.widthTexts = 0;

        TextMesh textMesh;
        TextItem textItem;
        GameObject target;
        GameObject falseTarget;
        // Each word gets a text, a target and a false target; ItemData ties the text to its target
        // through the shared index i, which later decides whether a drop is correct.
        for (int i = 0; i < this.dataItems.Length; i++)
        {
            textMesh = MakeTextMesh(this.textMeshDrag, this.dataItems[i].Word, i);
            textItem = new TextItem(textMesh, i);
            textItem.DragEnabled = true;

            // Targets
            target = InstantiateGameObject(this.bgTarget);
            target.transform.localScale = scaleTarget;
            falseTarget = InstantiateGameObject(this.bgTarget);
            falseTarget.transform.localScale = scaleTarget;

            this.items.Add(new ItemData(i, textItem, target, falseTarget));
            falseTargets.Add(falseTarget);

            // Acumulamos ancho en x
            widthTexts += textMesh.GetComponent<Renderer>().bounds.size.x;
            // The first text adds no margin, so texts 2 and 3 wide with a margin of 0.5 give
            // widthTexts = 2 + 0.5 + 3 = 5.5.
            if(i > 0)
                widthTexts += marginLeftDragText;
        }

        // Fondo
        this.background = InstantiateGameObject(this.backgroundImage, true);

        // With isCenterBackground the x comes from MathUtilities.GetCentralX of the background's
        // rendered width, and positionBackground.x is ignored; y and z always come from
        // positionBackground.
        float xPositionBackground = (isCenterBackground) ? MathUtilities.GetCentralX(this.background.GetComponent<Renderer>().bounds.size.x) : this.positionBackground.x;
        this.background.transform.position = new Vector3(xPositionBackground, this.positionBackground.y, this.positionBackground.z);

        // SetPositionsTarget must run before SetPositionsText: it pairs items[i] with
        // dataItems[i], which only holds while items is still in creation order, and
        // SetPositionsText shuffles items.
        SetPositionsTarget();
        SetPositionsText();

        CommonInit();

        VisibilityItems.ShowFade(this.background, 0.3f);

        this.isInit = true;
    }

    /// <summary>
    /// Shuffles items and lays the texts out in one row at positionText's y and z, each starting
    /// where the previous one ended plus marginLeftDragText.
    /// </summary>
    private void SetPositionsText()
    {      
        float xPosition = 0;

        Utilities.ShuffleItems(this.items);
        foreach (ItemData item in this.items)
        {
            TextMesh textMesh = item.TextDrag.TextMesh;

            // The first item after shuffling sets the row start; e.g. a start of -2.75, a text 2
            // wide and a margin of 0.5 put the next text at -0.25.
            if (items.IndexOf(item) == 0)
            {
                xPosition = (isCenterTextsX) ? MathUtilities.GetCentralX(this.widthTexts) : this.positionText.x;
            }

            textMesh.transform.position = new Vector3(xPosition, this.positionText.y, this.positionText.z);
            xPosition = textMesh.transform.position.x + textMesh.GetComponent<Renderer>().bounds.size.x + marginLeftDragText;


            VisibilityItems.ShowFade(textMesh.gameObject, DURATION_ITEM, DELAY_ITEM);
        }
    }
    /// <summary>
    /// Places each target and false target at the fixed positions from its HollowItem and fades
    /// both in; unlike the texts, these are neither laid out in a row nor shuffled.
    /// </summary>
    private void SetPositionsTarget()
    {
        for (int i = 0; i < this.dataItems.Length; i++)
        {
            items[i].Target.transform.position = this.dataItems[i].PositionTarget;
            
            falseTargets[i].transform.position = this.dataItems[i].PositionFalseTarget;

            VisibilityItems.ShowFade(items[i].Target, DURATION_ITEM, DELAY_ITEM);
            VisibilityItems.ShowFade( falseTargets[i], DURATION_ITEM, DELAY_ITEM);
        }
    }

    /// <summary>
    /// Comprueba cada frame los items sobre los que se va a interactuar
    /// </summary>
    /// <param name="ray">Ray para comprobar interacción</param>
    protected override void InteractiveControl(Ray ray)
    {
        // items is null until Init runs, so before that no overlap or button check happens.
        if (items != null)
        {
            bool joined = false;
            for (int i = 0; i < items.Count; i++)
            {
                TextMesh textMesh = items[i].TextDrag.TextMesh;

                // Touching any false target, whether the text is joined or not, ends the exercise
                // as a failure at once, even in the middle of a drag.
                if (CheckIntersecsFalseTarget(textMesh)){
                    Hide();
                    Failure();
                    break;
                }

                if (!items[i].Joined)
                {
                    GameObject falseTarget = falseTargets[i];

                    for (int j = 0; j < items.Count; j++)
                    {
                        GameObject target = items[j].Target;
                       
                        // Only collider bounds are compared, so a drop counts as soon as the
                        // axis-aligned boxes overlap.
                        if (textMesh.GetComponent<Collider>().bounds.Intersects(target.GetComponent<Collider>().bounds))
                        {
                            joined = true;

                            // Ids equal the creation index, so only the target built with this
                            // text matches; overlapping any other target is a wrong drop.
                            if (items[i].Id == items[j].Id)
                            {
                                items[i].Joined = true;
                                textMesh.GetComponent<TBDragToMove>().enabled = false;

                                // Snap point: x is the target's x plus half its width minus half
                                // the text's width, e.g. 1 + 2/2 - 1/2 = 1.5; y is
                                // marginTopDragTextOnSuccess below the target; z is 0.1 lower than
                                // the target's.
                                Vector3 position = new Vector3(target.transform.position.x + (target.GetComponent<Renderer>().bounds.size.x / 2) - (textMesh.GetComponent<Renderer>().bounds.size.x / 2),
                                                            target.transform.position.y -
                                                            this.marginTopDragTextOnSuccess,
                                                            target.transform.position.z - 0.1f);


                                if (this.soundRelease != null)
                                {
                                    SoundUtilities.PlayClip2D(this.soundRelease, new Vector3(0, 0, 0));
                                }

                                // On the last correct drop CheckSuccess hides everything and
                                // dispatches SUCCESS, so the snap tween and the magic effect only
                                // play for earlier drops.
                                if (!CheckSuccess())
                                {
                                    
                                    iTween.MoveTo(textMesh.gameObject, iTween.Hash("position", position,
                                                                            "time", 0.3f,
                                                                            "easetype", iTween.EaseType.easeOutBack));

                                    MakeMagicEffect(items[i].Target);
                                }
                            }
                            else if (!items[i].Joined)
                            {
                                Hide();
                                Failure();
                            }

                            // Only the first overlapped target is handled for this text.
                            break;
                        }

                        if (joined)
                            break;
                    }
                }
            }

            // Buttons are checked with a physics raycast after the overlap tests.
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                CheckButtonTouched(ray, hit);
            }
        }
    }

    /// <summary>
    /// Returns true if the text's collider bounds overlap those of any false target, including the
    /// false targets of other words.
    /// </summary>
    private bool CheckIntersecsFalseTarget(TextMesh dragItem){
        bool res = false;

        for (int i = 0; i < falseTargets.Count; i++)
        {
            if( dragItem.GetComponent<Collider>().bounds.Intersects(falseTargets[i].GetComponent<Collider>().bounds) )
            {
                res = true;
            }
        }

        return res;
    }
   

    /// <summary>
    /// Oculta todos los elementos con una animación de FadeOut
    /// </summary>
    protected override void Hide()
    {
        // Sets checkHideCompleted and starts HideFade with 0.3 on all texts, targets, false
        // targets and the background; the objects stay alive until DestroyItems.
        this.checkHideCompleted = true;

        CommonHide();

        for (int i = 0; i < this.items.Count; i++)
        {
            VisibilityItems.HideFade(this.items[i].TextDrag.TextMesh.gameObject, 0.3f);
            VisibilityItems.HideFade(this.items[i].Target, 0.3f);

            VisibilityItems.HideFade(falseTargets[i], 0.3f);
        }

        VisibilityItems.HideFade(this.background, 0.3f);
    }
    
    protected override void DestroyItems()
    {
        for (int i = 0; i < this.items.Count; i++)
        {
            GameObject.Destroy(this.items[i].TextDrag.TextMesh.gameObject);
            GameObject.Destroy(this.items[i].Target);

            GameObject.Destroy(falseTargets[i]);
        }

        GameObject.Destroy(this.background);

        this.items.Clear();
        // Array.Clear sets every HollowItem to null but keeps the length, so a later Init needs a
        // fresh dataItems array.
        Array.Clear(dataItems, 0, dataItems.Length);
        
        CommonDestroy();
    }

    private void DestroyMagic()
    {
        GameObject.Destroy(this.currentMagic);
    }
    
    /// <summary>
    /// Comprueba que el ejercicio se ha resuelto correctamente
    /// </summary>
    private bool CheckSuccess()
    {
        // True only when every item is joined; with no items the loop never runs and the result is
        // true.
        bool res = true;

        // Resumen datos
        for (int i = 0; i < items.Count; i++)
        {
            if (!this.items[i].Joined)
            {
                res = false;
                break;
            }
        }

        if (res)
        {
            Hide();

            dispatch(SUCCESS);
        }

        return res;
    }

    protected override void PushAction(string action = "")
    {
    }


    /// <summary>
    /// Pairs a draggable text with its correct target under one Id; the false targets are held in
    /// the engine's falseTargets list instead.
    /// </summary>
    private class ItemData
    {
        public int Id;

        public TextItem TextDrag;
        public GameObject Target;

        public bool Joined;

        public ItemData(int id, TextItem textDrag, GameObject target, GameObject falseTarget)
        {
            this.TextDrag = textDrag;
            this.Target = target;
            this.Id = id;
            this.Joined = false;
        }
    }
}
