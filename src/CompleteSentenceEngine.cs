using UnityEngine;
using System;
using System.Collections.Generic;
using DragEngines;

/**
@ingroup gameEngines
@class CompleteSentenceEngine
@brief Contiene toda la lógica y comunicación con PlayMaker necesaria para completar una frase, es decir, arrastrar el conjunto de textos desordenado (texto suelto) y arrastrarlos en los objetivos marcados para ello (palabras correctamente ordenadas para completar la frase).
@brief Las palabras de la frase se separan con espacios: "Palabra Palabra2 Palabra3"
*/

public class CompleteSentenceEngine : EngineCommon {
	#region CONSTANTES
	private static readonly float Z_SIZE_COLLIDER = 2f;
	#endregion

	#region SerializeField VARIABLES
	[SerializeField]
	private string words;
	[SerializeField]
	//! Objeto de arrastre "DragData".
	private DragData dragData;
	[SerializeField]
	//! Incremento en Y de la posición de los objetivos
	private float incrementPosYtarget = 0.18f;

	//Objetivos para completar frase
	[SerializeField]
	private string[] wordsTargets;	//hace referencia a las palabras que tienen que ser completadas en la orden provista a modo de frase correcta
	#endregion

	private List<TextItem> mDragTexts;
	private List<CompleteSentenceEngine.ItemData> mItems;
	private string[] mWordsForTargets;
	private bool mIsInit;
	private bool mCheckHideCompleted;
	private bool mHasSCFade;
	private float mWidthDragTexts;
	private float mWidthAll;

    #region SerializeField INIT POSITIONS
    /// <summary>
    /// Becomes the first row's origin for targets and plain words; a zero vector keeps the first
    /// item's own position instead.
    /// </summary>
    public void SetInitPositionPhrase (Vector3 initPositionPhrase) {
        this.dragData.PositionTarget = initPositionPhrase;
    }

    /// <summary>
    /// Becomes the first row's origin for the draggable words; a zero vector keeps the first word's
    /// own position instead.
    /// </summary>
    public void SetInitPositionDragTexts(Vector3 initPositionDragTexts) {
        this.dragData.PositionText = initPositionDragTexts;
    }
    #endregion

    //! Método principal para inicializar un CompleteSentenceEngine
    /*!
         \param questionText: Texto de la pregunta del ejercicio.
         \param soundQuestion: Audio de la pregunta del ejercicio.
         \param phrase: Frase de tipo "Hola a todos" (palabras separadas por espacios).
         \param wordsForTargets: Refiere a las palabras de la frase completa que serán targets (son aquellas que deberan arrastrarse a su sitio correspondiente para completarla correctamente)
    */
	public void Init(string questionText = "", AudioClip soundQuestion = null, string phrase = "", string[] wordsForTargets = null, int idEngine = 0)
	{
        TextMesh textItem;
		BoxCollider textBoxCollider;
		ItemData itemData;
		int incTarget = 0;
		string wordsTemp;
		string[] wordsArray;

			if (id != idEngine) {
				id = idEngine;
			}

			// An empty phrase falls back to the serialized words, and a null target list falls
			// back to the serialized wordsTargets.
			wordsTemp = phrase == string.Empty ? words : phrase;
			mWordsForTargets = wordsForTargets == null ? wordsTargets : wordsForTargets;

			if (wordsTemp == string.Empty) {throw new UnityException("\n=====> FALTA INTRODUCIR EL TEXTO DE WORDS <=====");
			}
			// Split on a single space, so two spaces in a row give an empty word that still gets
			// its own TextMesh.
			wordsArray = wordsTemp.Split(' ');

			mDragTexts = new List<TextItem>();
			mItems = new List<CompleteSentenceEngine.ItemData>();
			mIsInit = mCheckHideCompleted = false;
			mWidthAll = mWidthDragTexts = 0f;

			MakePopupItems();
			MakeQuestion(questionText, soundQuestion);

			// Each word yields either a target slot, with its TextMesh moved into mDragTexts, or a
			// fixed text item. The word index i is the Id shared by the slot and its draggable.
			for (int i = 0; i < wordsArray.Length; i++) {
				textItem = Instantiate(dragData.TextMesh);
				textItem.transform.parent = base.transform;
        		textBoxCollider = textItem.GetComponent<BoxCollider>();

				mItems.Add(new CompleteSentenceEngine.ItemData());
				itemData = mItems[i];
				itemData.Id = i;
				textItem.text = mItems[i].Text = wordsArray[i];
				// The collider spans the rendered text and is shifted by half its size so it
				// covers the text from the top-left anchor down and right, with a fixed depth for
				// the intersection tests.
				textBoxCollider.size = new Vector3(textItem.GetComponent<Renderer>().bounds.size.x,
														  textItem.GetComponent<Renderer>().bounds.size.y, Z_SIZE_COLLIDER);
				textBoxCollider.center = new Vector3(textBoxCollider.size.x / 2f, -textBoxCollider.size.y / 2f, textBoxCollider.center.z);
				// Matching compares whole words, so every occurrence of a listed word in the
				// phrase becomes a target.
				bool isTarget = checkIsTarget(wordsArray[i]);
				if (isTarget) {
					itemData.Target = Instantiate(dragData.BgTarget);
					itemData.Target.transform.parent = base.transform;
					// The slot's X scale follows the word's half-width over BoundsXDefault plus
					// padding. For example, extents 0.5 with BoundsXDefault 0.25 and padding 0.2
					// gives a scale of 2.2.
					itemData.Target.transform.localScale = new Vector3(textItem.GetComponent<Renderer>().bounds.extents.x / dragData.BoundsXDefault + dragData.PaddingTargetLeft,
																  1f + dragData.PaddingTargetTop, 1f);
					mDragTexts.Add(new TextItem(textItem, i));
					// incTarget counts only targets, so it stays equal to the index of the
					// TextItem just added to mDragTexts.
					mDragTexts[incTarget].DragEnabled = true;
					incTarget++;

					mWidthDragTexts += textItem.GetComponent<Renderer>().bounds.size.x;
					mWidthAll += itemData.Target.GetComponent<Renderer>().bounds.size.x;
				} else {
					itemData.TextItem = new TextItem(textItem, 0);
					itemData.IsText = true;
					mWidthAll += textItem.GetComponent<Renderer>().bounds.size.x;
				}
				// A margin is added between items but not before the first one. With three words
				// of widths 1, 2 and 1 and MarginLeftTarget 0.5, mWidthAll is 5.
				if (i > 0) {
					// MarginLeftText is added before every target word except the first one, as
					// the drag row has one margin between each pair of its words.
					if (isTarget && incTarget > 1) mWidthDragTexts += dragData.MarginLeftText;
					mWidthAll += dragData.MarginLeftTarget;
				}
			}
			// The shuffle must run before setPositions(true) so that the drag row shows the words
			// out of order. Each TextItem keeps its word index as Id, so matching still works
			// after shuffling.
			Utilities.ShuffleItems<TextItem>(mDragTexts);
			setPositions(true);		//....... drags
			setPositions(false);	//....... targets
			CommonInit();

			mIsInit = true;
	}

	/*! Recogido de palabras marcadas como objetivos en la frase */
	private bool checkIsTarget(string word) {
		bool isTarget = false;
		for (int i = 0; i < mWordsForTargets.Length; ++i) {
			if (mWordsForTargets[i] == word) {
				isTarget = true;
				break;
			}
		}
		return isTarget;
	}

	//! Método para marcar las posiciones de los targets (objetivos) o textItem (palabras arrastrables)
	private void setPositions(bool isText) {
		GameObject currentItem;
		Vector3 posTemp = new Vector3(0f, 0f, 0f);
		float itemWidth = 0f;
		float nextItemWidth = 0f;
		float firstItemPosX = 0f;
		float heightItem = 0f;
		float maxWidthLine = 0f;
		float maxWidth = 0f;
		float nextItemPosX = 0f;
		float nextItemPosY = 0f;
		float incrementNextItemPosY = 0f;
		float posY = 0f;
		float marginLeftItem = 0f;
		float incrementAlpha = 0f;
		int incIndexPosY = 0;
        int incIndexPosX = 0;
		int lastIndex = 0;
		bool isCenterItemsX = false;
		bool enabled = false;

    	if (isText) {
			posTemp = dragData.PositionText;
			marginLeftItem = dragData.MarginLeftText;
			isCenterItemsX = dragData.IsCenterTextsX;
			maxWidth = mWidthDragTexts;
			maxWidthLine = dragData.MaxWidthTexts;
			incrementNextItemPosY = dragData.MarginTopText;
			incrementAlpha = 0.6f;
			lastIndex = mDragTexts.Count;
		} else {
		    posTemp = dragData.PositionTarget;
			marginLeftItem = dragData.MarginLeftTarget;
			isCenterItemsX = dragData.IsCenterTargetsX;
			maxWidth = mWidthAll;
			maxWidthLine = dragData.MaxWidthTargets;
			incrementNextItemPosY = dragData.MarginTopTarget;
			incrementAlpha = 0.8f;
			lastIndex = mItems.Count;
		}
    	for (int i = 0; i < lastIndex; i++) {
    		enabled = false;
			if (isText) {
			    currentItem = mDragTexts[i].TextMesh.gameObject;
			} else {
				if (mItems[i].IsText) {
					currentItem = mItems[i].TextItem.TextMesh.gameObject;
				} else {
					enabled = true;
					currentItem = mItems[i].Target;
				}
			}
			if (i == 0) {
				// The row height comes from the first item only, so every row is spaced by that
				// height plus the top margin.
				heightItem = currentItem.GetComponent<Renderer>().bounds.size.y + incrementNextItemPosY;
				posTemp = posTemp == Vector3.zero ? currentItem.transform.position : posTemp;
				float nextPosX = isCenterItemsX ? MathUtilities.GetCentralX(maxWidth) : posTemp.x;
				nextItemPosX = nextPosX;
				firstItemPosX = nextPosX;
			}
			// The check runs before placing item i, so the item that first pushes a row past
			// maxWidthLine stays on that row, and the next item wraps.
			if (itemWidth > maxWidthLine) {
				if (isCenterItemsX) {
					// Re-centres the row just closed. The trailing margin is removed from its
					// width so the row is centred on its visible content.
					RepositionItems(incIndexPosX, i, itemWidth - marginLeftItem, isText);
				}
				incIndexPosY++;
				itemWidth = 0f;
				nextItemPosY = incIndexPosY * heightItem;
				nextItemPosX = firstItemPosX;
				incIndexPosX = i;
			}
			posY = posTemp.y;
			if (enabled) {
				// Only target slots are raised by incrementPosYtarget. This aligns them with the
				// plain words in the same row.
				posY += incrementPosYtarget;
			}
			currentItem.transform.position = new Vector3(nextItemPosX, posY - nextItemPosY, posTemp.z);
			if (isText) {
				// The placed position is stored so that a wrong drop can return the word here.
				mDragTexts[i].InitPositionsText = currentItem.transform.position;
			}
			nextItemWidth = currentItem.GetComponent<Renderer>().bounds.size.x + marginLeftItem;
			nextItemPosX = (currentItem.transform.position.x + nextItemWidth);
			itemWidth += nextItemWidth;
			VisibilityItems.ShowFade(currentItem, 0.5f, incrementAlpha);
    	}
		// A single-row layout is already centred by GetCentralX(maxWidth). Only the last row of a
		// multi-row layout still needs re-centring.
		if (incIndexPosY > 0) {
		    if (isCenterItemsX) {
			    RepositionItems(incIndexPosX, lastIndex, itemWidth - marginLeftItem, isText);
			}
		}
	}

	//! Función de OCULTACIÓN de DRAGTEXT Y TARGETS. Además marca la señal de hideCompleted
	protected override void Hide() {
		mCheckHideCompleted = true;
		GameObject currentItem;
		for (int i = 0; i < mItems.Count; ++i) {
			if (mItems[i].IsText) {
				VisibilityItems.HideFade(mItems[i].TextItem.TextMesh.gameObject, 0.3f, 0f);
			} else {
				VisibilityItems.HideFade(mItems[i].Target, 0.3f, 0f);
			}
		}
		for (int i = 0; i < mDragTexts.Count; ++i) {
			currentItem = mDragTexts[i].TextMesh.gameObject;
			VisibilityItems.HideFade(currentItem, 0.3f, 0f);
			// Draggable words may have been moved under another parent during dragging. They are
			// put back under this engine so they fade and are destroyed with it.
			currentItem.transform.parent = base.transform;
		}
		CommonHide();
	}

    //! Función de RECOLOCACIÓN de TEXTO y TARGETS (targets y textItem)
    /*!
        \param init: Inicio del index a posicionar.
        \param last: Fin del index a posicionar.
        \param totalWidth: Ancho total.
        \param isText: Valor de tipo "bool" para indicar si posicionamos el texto o el target.
    */
	private void RepositionItems (int init, int last, float totalWidth, bool isText) {
		float nextItemPosX = 0f;
		for (int i = init; i < last; ++i) {
			float marginLeftItem;
			GameObject currentItem;
			if (isText) {
				currentItem = mDragTexts[i].TextMesh.gameObject;
				marginLeftItem = dragData.MarginLeftText;
			} else {
				currentItem = mItems[i].IsText ? mItems[i].TextItem.TextMesh.gameObject : mItems[i].Target;
				marginLeftItem = dragData.MarginLeftTarget;
			}
			if (i == init) {
				nextItemPosX = MathUtilities.GetCentralX(totalWidth);
			}
			// InitPositionsText stays unchanged for drag texts that are not re-centred here. Only
			// the text branch updates it.
			currentItem.transform.position = new Vector3(nextItemPosX, currentItem.transform.position.y, currentItem.transform.position.z);
			if (isText) {
				mDragTexts[i].InitPositionsText = currentItem.transform.position;
			}
			nextItemPosX = (currentItem.transform.position.x + currentItem.GetComponent<Renderer>().bounds.size.x + marginLeftItem);
		}
	}

	//! Función de CONTROL de INTERACCIÓN (Solo interactuara si el mIsInit == true))
    /*!
        \param Ray: Rayo de toque.
    */
	protected override void InteractiveControl (Ray ray) {
		if (mIsInit) {
			bool end = false;
			// At most one drop is handled per call. The first unjoined text that overlaps any
			// target sets end and stops both loops.
			for (int i = 0; i < mItems.Count; i++) {
				if (!mItems[i].IsText) {
					GameObject target = mItems[i].Target;
					for (int j = 0; j < mDragTexts.Count; j++) {
						TextItem text = mDragTexts[j];
						if (!text.Joined) {
                			if (text.TextMesh.GetComponent<Collider>().bounds.Intersects(target.GetComponent<Collider>().bounds)) {
                				end = true;
    							// A word counts as correct by its index or by equal text. Repeated
    							// words can therefore fill any empty slot holding the same word.
    							if (!mItems[i].Filled && (mItems[i].Id == text.Id || mItems[i].Text == text.TextMesh.text)) {
		    						text.Joined = true;
		    						mItems[i].Filled = true;
		    						text.DragEnabled = false;
		    						// The word is centred horizontally on the slot and placed near
		    						// the slot's vertical middle, slightly in front of it in Z.
		    						Vector3 textPos = new Vector3(target.transform.position.x + (target.GetComponent<Renderer>().bounds.size.x / 2.0f) - (text.TextMesh.GetComponent<Renderer>().bounds.size.x / 2.0f)
    										 , (target.transform.position.y - (target.GetComponent<Renderer>().bounds.size.y / 2f) + (text.TextMesh.GetComponent<Renderer>().bounds.extents.y / 1.5f))
    										 , target.transform.position.z - 0.1f);
									if (dragData.SoundRelease != null) {
					   					SoundUtilities.PlayClip2D(dragData.SoundRelease, new Vector3(0f, 0f, 0f), 1f, "TempAudio", false);
					 				}
		    						// On the final match CheckSuccess has already hidden
		    						// everything and dispatched SUCCESS, so the snap tween and
		    						// magic effect only run for earlier matches.
		    						if (!CheckSuccess()) {

		    							iTween.MoveTo(text.TextMesh.gameObject, iTween.Hash("position", textPos, "time", 0.3f, "easetype",  iTween.EaseType.easeOutBack));
		    							MakeMagicEffect(target);
								    }
								} else {
									// With CloseToFail set, one wrong drop ends the exercise as a
									// failure. Otherwise the word goes back to its stored
									// position.
									if (dragData.CloseToFail) {			//El dragData asignado debe tener FALSE este booleano para permitir varios intentos
										Hide();		//FALLO> al NO completar un arrastrable se considera fallo!
		    							Failure();
									} else {
										MoveTextInit(text);		//Si están activos varios intentos, el dicho texto arrastrado se devolverá a su posición original al NO completarse correctamente la frase con él
									}
								}
								break;
							}
						}
					}
					if (end) {
						break;
					}
				}
			}
			RaycastHit hit;
    		if (Physics.Raycast(ray, out hit)) {
   				CheckButtonTouched(ray, hit);
			}
		}
	}

	//! Función de DESTRUCCIÓN DE ITEMS EN ESCENA
	protected override void DestroyItems() {
		// Fixed words live in mItems and draggable words in mDragTexts. Target words have no
		// TextItem in mItems, so each object is destroyed exactly once.
		for (int i = 0; i < mItems.Count; i++) {
			if (mItems[i].IsText) {
				Destroy(mItems[i].TextItem.TextMesh.gameObject);
			} else {
				Destroy(mItems[i].Target);
			}
		}
		for (int i = 0; i < mDragTexts.Count; i++) {
			Destroy(mDragTexts[i].TextMesh.gameObject);
		}
		mItems.Clear();
		mDragTexts.Clear();
		CommonDestroy();
	}

	/*! Función que verifica, mediante el estado "joined" de todas las palabras existentes, que la frase ha sido completada correctamente.
		1. Sí la ha completado (result == true) >>> Ocultamos todos los elementos de la escena y hacemos un SUCCESS
		2. No la ha completado (result == false)
	 */
	private bool CheckSuccess() {
		// An empty mDragTexts counts as complete.
		bool result = true;
		for (int i = 0; i < mDragTexts.Count; i++ ) {
			if (!mDragTexts[i].Joined) {
				result = false;
				break;
			}
		}
		if (result) {
			Hide();
			dispatch(SUCCESS);
		}
		return result;
	}

	/*! Función que mueve la palabra en cuestión a su posición inicial */
	private void MoveTextInit(TextItem textItem) {
		iTween.MoveTo(textItem.TextMesh.gameObject, iTween.Hash("position", textItem.InitPositionsText, "time", 0.5f, "easetype",  iTween.EaseType.easeOutBack));
	}

	protected override void PushAction(string action = "") {
	}

	//! Clase del WholeItem
    private class ItemData {
        public int Id;
        public TextItem TextItem;
        public GameObject Target;
        public Vector3 InitPositionsText;
        public string Text;
        public bool IsText;
        public bool Filled;
    }
}
