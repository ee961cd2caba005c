/*
 * Runs an exercise in which shuffled words are dragged onto boxes, each box cloned from bgTarget
 * with a caption text placed under it. Init checks that both word lists have the same length and
 * builds one drag text, one box and one caption per pair. It then lays the texts and the boxes out
 * as two rows in independent random orders. Each row starts either at MathUtilities.GetCentralX of
 * the row width or at a fixed x. InteractiveControl, run every frame, looks for a drag text
 * overlapping an unjoined box: the matching word locks and snaps there, and any other word hides
 * the exercise and reports failure. When all boxes are joined, CheckSuccess hides everything and
 * dispatches SUCCESS.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DragEngines;

public class DragTextToTextEngine : EngineCommon
{
    [SerializeField][Header("-- Own Assets --")]
    private TextMesh textMeshDrag;
    [SerializeField]
    private TextMesh textMeshTarget;
    [SerializeField]
    private GameObject bgTarget;
    [SerializeField]
    private AudioClip soundRelease;
    
    [SerializeField]
    [Header("-- Own Properties --")]
    private string[] wordsDrag;
    [SerializeField]
    private string[] wordsTarget;
    [SerializeField]
    private bool isCenterTextsX = true;
    [SerializeField]
    private bool isCenterTargetsX = true;
    [SerializeField]
    private float marginLeftDragText = 0.5f;
    [SerializeField]
    private float marginLeftTarget = 0.5f;
    [SerializeField]
    private float marginBottomTargetText = 0.1f;
    [SerializeField]
    private float marginTopDragTextOnSuccess = 0.5f;

    [SerializeField]
    private Vector3 scaleTarget = new Vector3(1, 1, 1);
    [SerializeField]
    private Vector3 positionText;
    [SerializeField]
    private Vector3 positionTarget;

    private List<ItemData> items;

    private bool isInit;
    private bool checkHideCompleted;
    private float widthTexts;
    private float widthTargets;


    private static readonly float Z_SIZE_COLLIDER = 2.0f;
    private static readonly float INCREMENT_OVER = 0.09f;

    const float DURATION_ITEM = 0.5f;
    const float DELAY_ITEM = 0.60f;

    const float DELAY_DESTROY_MAGIC = 1f;
    const float DELAY_DESTROY = 0.5f;

    /// <summary>
    /// Inicializa todos los elementos
    /// </summary>
    /// <param name="questionText">Enunciado del ejercicio</param>
    /// <param name="soundQuestion">Sonido del enunciado</param>
    /// <param name="wordsDrag">Conjunto de palabras para arrastrar</param>
    /// <param name="wordsTarget">Conjunto de textos destino sobre los que se deben arrastrar las palabras</param>
    /// <param name="id">Identificador de la actividad</param>
    public void Init(string questionText = "", AudioClip soundQuestion = null, string[] wordsDrag = null, string[] wordsTarget = null, int id = 0, bool multiline = false)
    {
        // Non-null or non-zero arguments replace the serialized ones; wordsDrag[i] and
        // wordsTarget[i] must form a pair, because index i becomes the shared Id of a drag word
        // and its box.
        if (wordsDrag != null)
            this.wordsDrag = wordsDrag;
        if (soundQuestion != null)
            this.soundQuestion = soundQuestion;
        if (wordsTarget != null)
            this.wordsTarget = wordsTarget;
        if (id != 0)
            this.id = id;

        // Unequal lengths throw before anything is created, since each drag word needs exactly one
        // box and caption.
        if (this.wordsDrag.Length != this.wordsTarget.Length)
        {
            throw new UnityException("\n=====> HAY QUE INCLUIR EL MISMO NÚMERO DE PALABRAS A ARRASTRAR QUE A LOS HUECOS <=====");
        }

        Debug.Log("IS MULTILINE "+multiline); 
        // multiline overrides the serialized marginBottomTargetText as well as both character
        // sizes: size 0.14 with margin 1.4, otherwise size 0.15 with margin 0.7.
        if (multiline)
        {
            this.textMeshDrag.characterSize = 0.14f;
            this.textMeshTarget.characterSize = 0.14f;
            this.marginBottomTargetText = 1.4f;
        }
        else
        {
            this.textMeshDrag.characterSize = 0.15f;
            this.textMeshTarget.characterSize = 0.15f;
            this.marginBottomTargetText = 0.7f;
        }


    
        MakePopupItems();

        MakeQuestion(questionText, soundQuestion);

        items = new List<ItemData>();
        this.isInit = this.checkHideCompleted = false;
        this.widthTexts = this.widthTargets = 0;

        TextMesh textMesh;
        GameObject target;
        for (int i = 0; i < this.wordsDrag.Length; i++)
        {
            textMesh = MakeTextMesh(this.textMeshDrag, this.wordsDrag[i], i);
            TextItem textItem = new TextItem(textMesh, i);
            textItem.DragEnabled = true;

            target = InstantiateGameObject(this.bgTarget, true);
            target.transform.localScale = scaleTarget;

            // The caption is built from textMeshTarget, with false as MakeTextMesh's last
            // argument, and wrapped in a TextItem with the same id; its drag component stays
            // disabled from the TextItem constructor.
            this.items.Add(new ItemData(i, textItem, new TextItem(MakeTextMesh(this.textMeshTarget, this.wordsTarget[i], i, false), i), target));

            // Acumulamos ancho en x
            this.widthTargets += items[i].Target.GetComponent<Renderer>().bounds.size.x;
            this.widthTexts += textMesh.GetComponent<Renderer>().bounds.size.x;
            // Both totals add one margin between neighbours; e.g. three boxes 1.5 wide with
            // marginLeftTarget 0.5 give 1.5 × 3 + 0.5 × 2 = 5.5.
            if (i > 0)
            {
                this.widthTexts += marginLeftDragText;
                this.widthTargets += marginLeftTarget;
            }
        }

        // Elements positions
        SetPositionsText();
        // Each layout call shuffles items on its own, so the row order of the drag words usually
        // differs from that of the boxes; later code matches by Id, not by list order.
        SetPositionsTarget();
        Debug.Log("---->ES MULTILINEEEEE " + multiline); 
        CommonInit();

        this.isInit = true;
    }

    /// <summary>
    /// Shuffles items and places each drag text in one row at positionText's y and z; each next
    /// text starts at this one's x plus its width plus marginLeftDragText.
    /// </summary>
    private void SetPositionsText()
    {      
        float xPosition = 0;

        Utilities.ShuffleItems(this.items);
        foreach (ItemData item in this.items)
        {
            TextMesh textMesh = item.TextDrag.TextMesh;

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
    /// Shuffles again, lays the boxes out in the same way as the texts, and puts each caption under
    /// its box.
    /// </summary>
    private void SetPositionsTarget()
    {
        float xPosition = 0;

        Utilities.ShuffleItems(this.items);
        foreach (ItemData item in this.items)
        {
            if (items.IndexOf(item) == 0)
            {
                xPosition = (isCenterTargetsX) ? MathUtilities.GetCentralX(this.widthTargets) : this.positionTarget.x;
            }

            item.Target.transform.position = new Vector3(xPosition, this.positionTarget.y, this.positionTarget.z);
            xPosition = item.Target.transform.position.x + item.Target.GetComponent<Renderer>().bounds.size.x + marginLeftTarget;
            // Caption x is the box's x plus half the box width minus half the caption width, e.g.
            // 1 + 1 - 0.5 = 1.5; y is the box's y minus its height plus marginBottomTargetText,
            // e.g. 0 - 1 + 0.7 = -0.3; z is 0.1 lower than the box's.
            item.TextTarget.TextMesh.transform.position = new Vector3((item.Target.transform.position.x + (item.Target.GetComponent<Renderer>().bounds.size.x / 2)) - (item.TextTarget.TextMesh.GetComponent<Renderer>().bounds.size.x / 2),
                                                                       (item.Target.transform.position.y - item.Target.GetComponent<Renderer>().bounds.size.y) + marginBottomTargetText,
                                                                       item.Target.transform.position.z - 0.1f);

            VisibilityItems.ShowFade(item.Target, DURATION_ITEM, DELAY_ITEM);
            VisibilityItems.ShowFade(item.TextTarget.TextMesh.gameObject, DURATION_ITEM, DELAY_ITEM);
        }
    }

    /// <summary>
    /// Comprueba cada frame los items sobre los que se va a interactuar
    /// </summary>
    /// <param name="ray">Ray para comprobar interacción</param>
    protected override void InteractiveControl(Ray ray)
    {
        // Loops over unjoined boxes and, for each, over all drag texts; the first overlap found is
        // handled and, through joined, ends both loops, so at most one drop is judged per frame.
        if (items != null)
        {
            bool joined = false;
            for (int i = 0; i < items.Count; i++)
            {
                if (!items[i].Joined)
                {
                    GameObject target = items[i].Target;
                    for (int j = 0; j < items.Count; j++)
                    {
                        TextMesh textMesh = items[j].TextDrag.TextMesh;

                        if (textMesh.GetComponent<Collider>().bounds.Intersects(target.GetComponent<Collider>().bounds))
                        {
                            joined = true;

                            // Ids come from the creation index, so only the word built for this
                            // box matches; any other word over an unjoined box fails the exercise.
                            if (items[i].Id == items[j].Id)
                            {
                                items[i].Joined = true;
                                textMesh.GetComponent<TBDragToMove>().enabled = false;

                                // Snap point: x uses the same half-width formula as the captions,
                                // y is marginTopDragTextOnSuccess below the box, and z is 0.1
                                // lower.
                                Vector3 position = new Vector3(target.transform.position.x + (target.GetComponent<Renderer>().bounds.size.x / 2) - (textMesh.GetComponent<Renderer>().bounds.size.x / 2),
                                                            target.transform.position.y -
                                                            this.marginTopDragTextOnSuccess,
                                                            target.transform.position.z - 0.1f);


                                if (this.soundRelease != null)
                                {
                                    SoundUtilities.PlayClip2D(this.soundRelease, new Vector3(0, 0, 0));
                                }

                                // On the final correct drop CheckSuccess has already hidden
                                // everything and dispatched SUCCESS, so the tween and the magic
                                // effect are skipped.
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

                            break;
                        }
                    }

                    if (joined)
                        break;
                }
            }

            RaycastHit hit;
            // Buttons are checked with a physics raycast after the overlap tests.
            if (Physics.Raycast(ray, out hit))
            {
                CheckButtonTouched(ray, hit);
            }
        }
    }

    /// <summary>
    /// Oculta todos los elementos con una animación de FadeOut
    /// </summary>
    protected override void Hide()
    {
        // Sets checkHideCompleted and starts HideFade with 0.3 on every drag text, caption and
        // box; the objects are removed only by DestroyItems.
        this.checkHideCompleted = true;

        CommonHide();

        for (int i = 0; i < this.items.Count; i++)
        {
            VisibilityItems.HideFade(this.items[i].TextDrag.TextMesh.gameObject, 0.3f);
            VisibilityItems.HideFade(this.items[i].TextTarget.TextMesh.gameObject, 0.3f);
            VisibilityItems.HideFade(this.items[i].Target, 0.3f);
        }
    }
    
    protected override void DestroyItems()
    {
        // Destroys the three objects of each item, then empties items before CommonDestroy; the
        // word arrays are left as they are, so Init can run again without new arguments.
        for (int i = 0; i < this.items.Count; i++)
        {
            GameObject.Destroy(this.items[i].TextDrag.TextMesh.gameObject);
            GameObject.Destroy(this.items[i].Target);
            GameObject.Destroy(this.items[i].TextTarget.TextMesh.gameObject);
        }

        this.items.Clear();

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
        // True only if every box is joined, with an empty list counting as complete; on true it
        // also hides everything and dispatches SUCCESS before returning.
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
    /// One pair of the exercise: the draggable word, its caption and the box it belongs on, linked
    /// by Id, with Joined set once the word is locked there.
    /// </summary>
    private class ItemData
    {
        public int Id;

        public TextItem TextDrag;
        public TextItem TextTarget;
        public GameObject Target;

        public bool Joined;

        public ItemData(int id, TextItem textDrag, TextItem textTarget, GameObject target)
        {
            this.TextDrag = textDrag;
            this.TextTarget = textTarget;
            this.Target = target;
            this.Id = id;
            this.Joined = false;
        }
    }
}
