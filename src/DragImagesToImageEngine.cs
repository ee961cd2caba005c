using UnityEngine;
using System;
using System.Collections.Generic;

/**
@ingroup gameEngines
@class DragImagesToImageEngine
@brief Comprende toda la lógica y comunicación con PlayMaker para procesar la acción de arrastrar múltiples imágenes a UNA ÚNICA imagen, siendo solo una de ellas la correcta (idSuccess) */

public class DragImagesToImageEngine : EngineCommon {
	#region CONSTANTES
	private static readonly float Z_SIZE_COLLIDER = 2f;
	private static readonly float INCREMENT_OVER = 0.09f;
	private const float DURATION_ITEM = 0.5f;
	private const float DELAY_ITEM = 0.6f;
	private const float DELAY_DESTROY_MAGIC = 1f;
	#endregion

	#region SerializeField VARIABLES
	[SerializeField][Header("-- Own Assets --")]
	private TextMesh textMeshDrag;
	[SerializeField]
	private AudioClip soundRelease;
	[SerializeField]
	private GameObject[] imagesDrag;
	[SerializeField]
	private GameObject imageTarget;

	[SerializeField][Header("-- Own Properties --")]
	protected int idSuccess;
	[SerializeField]
	private Vector3 positionDrag;
	[SerializeField]
    private Vector3 positionTarget;
	[SerializeField]
	private bool isCenterDragItemsX = true;
    [SerializeField]
    private float marginLeftDrag = 0.5f;
	[SerializeField]
	private float posYBgOnSuccess = 1.45F;
	#endregion

	private List<ItemData> items;
	private bool isInit;
	private bool checkHideCompleted;
	private GameObject target;
	private float widthDrags;

	//! Método para atribuir un margen izquierdo al arrastrar (drag)
	public void SetMarginLeft(float marginLeftDrag) {
	    this.marginLeftDrag = marginLeftDrag;
	}

	//! Inicialización de DragImagesToImageEngine
    /*!
         \param questionText: Texto de la pregunta del ejercicio
         \param soundQuestion: Soundclip de grabación de la pregunta del ejercicio.
         \param imagesDrag: Array de imagenes de drag.
     	 \param imageTarget: Imagen objetivo a la que hay que arrastrar.
     	 \param idSuccess: Índice de la imagen de drag correcta.
    */
	public void Init (string questionText = "", AudioClip soundQuestion = null, GameObject[] imagesDrag = null, GameObject imageTarget = null, int idSuccess = 0, int id = 0) {
		Debug.Log("imagesDrag "+imagesDrag);
		Debug.Log("imagetargetItem "+imageTarget);
		Debug.Log("idSuccess "+idSuccess);
		if (imagesDrag != null) {
			this.imagesDrag = imagesDrag;
		}
		if (imageTarget != null) {
			this.imageTarget = imageTarget;
		}
		this.idSuccess = idSuccess;
		if (id != 0) {
			this.id = id;
		}

		MakePopupItems();
		MakeQuestion(questionText, soundQuestion);

		items = new List<DragImagesToImageEngine.ItemData>();
		isInit = checkHideCompleted = false;
		widthDrags = 0f;
		target = InstantiateGameObject(this.imageTarget, true);
    	target.transform.position = positionTarget;
		for (int i = 0; i < this.imagesDrag.Length; ++i) {
			GameObject drag = InstantiateGameObject(this.imagesDrag[i], true);
			drag.GetComponent<Collider>().enabled = true;
			// Id is the drag image's index in imagesDrag, taken before shuffling, so the Id check
			// against idSuccess does not depend on the shuffled layout.
			items.Add(new ItemData(i, drag));
			widthDrags += items[i].Drag.GetComponent<Renderer>().bounds.size.x;
			if (i > 0) {
				widthDrags += marginLeftDrag;
			}
		}
		SetPositionsItems();
		VisibilityItems.ShowFade(target, DURATION_ITEM, DELAY_ITEM);
		CommonInit();
		Debug.Log("target "+target);
		isInit = true;
	}

	/*! Función de seteamiento de posiciones */
	private void SetPositionsItems () {
		float nextItemPosX = 0f;
		float maxWidth = 0f;
		float marginLeftItem = 0f;
		Vector3 posTemp;
		GameObject currentItem;
		bool isCenterItemsX = false;

		Utilities.ShuffleItems<DragImagesToImageEngine.ItemData>(items);

		posTemp = positionDrag;
		isCenterItemsX = isCenterDragItemsX;
		maxWidth = widthDrags;
		marginLeftItem = marginLeftDrag;

    	for (int i = 0; i < items.Count; i++) {
			currentItem = items[i].Drag;

			if (i == 0) {
				// Centring uses the total width, with a margin between items. For example, two
				// 1-wide images with a 0.5 margin span 2.5.
				float centralX = isCenterItemsX ? MathUtilities.GetCentralX(widthDrags) : posTemp.x;
				nextItemPosX = centralX;
			}
			currentItem.transform.position = new Vector3(nextItemPosX, posTemp.y, posTemp.z);
			nextItemPosX = (currentItem.transform.position.x + currentItem.GetComponent<Renderer>().bounds.size.x + marginLeftItem);
			VisibilityItems.ShowFade(currentItem, DURATION_ITEM, DELAY_ITEM);
		}
	}

    //! Función de CONTROL de INTERACCIÓN (arrastrar y soltar (Drag and Drop()))
    /*!
        \param Ray: Rayo de toque.
    */
	protected override void InteractiveControl(Ray ray) {
		Debug.Log("---->target "+target);
		if (items != null) {
			bool end = false;
			for (int i = 0; i < items.Count; i++) {
				GameObject drag = items[i].Drag;
				// The first drag overlapping the target decides the result. The right Id succeeds
				// after a delay, and any other ends the exercise as a failure.
				if (drag.GetComponent<Collider>().bounds.Intersects(target.GetComponent<Collider>().bounds)) {
						end = true;
						if (items[i].Id == idSuccess) {
							Vector3 positionEnd = new Vector3(target.transform.position.x - drag.gameObject.GetComponent<Renderer>().bounds.size.x / 2f,
 											target.transform.position.y + drag.gameObject.GetComponent<Renderer>().bounds.size.y / 2f, target.transform.position.z - 0.1f);
								iTween.MoveTo(drag.gameObject, iTween.Hash("position", positionEnd, "time", 0.3f, "easetype",  iTween.EaseType.easeOutBack));
								VisibilityItems.HideFade(drag, DELAY_ITEM, 0f);
								drag.GetComponent<TBDragToMove>().enabled = false;
								if (soundRelease != null) {
									SoundUtilities.PlayClip2D(soundRelease, new Vector3(0f, 0f, 0f), 1f, "TempAudio", false);
								}
								MakeMagic(target);
								// Success runs after DELAY_ITEM seconds so that the move tween,
								// the fade and the magic effect can play first.
								Invoke("Success", DELAY_ITEM);
							}
							else
							{
								Hide();
								Failure();
							}
					break;
				}
				if (end) {
					break;
				}
			}
			RaycastHit hit;
    		if (Physics.Raycast(ray, out hit)) {
   				CheckButtonTouched(ray, hit);
			}
		}
	}

    //! Función de Magia (raíz para ciertos objetos que necesitan ir por delante).
    /*!
        \param reference: Parámetro de referencia.
    */
	private void MakeMagic (GameObject reference) {
		if (magicEffect != null) {
			currentMagic = InstantiateGameObject(magicEffect, true);
			// The effect is pushed 0.2 further from zero in Z than the reference: 0.2 more
			// negative when the reference's Z is negative, otherwise 0.2 more positive.
			float posZ = reference.transform.position.z < 0 ? reference.transform.position.z - 0.2f : reference.transform.position.z + 0.2f;
			currentMagic.transform.position = new Vector3(reference.transform.position.x, reference.transform.position.y, posZ);
			Invoke("DestroyMagicEffect", DELAY_DESTROY_MAGIC_EFFECT);
		}
	}

	//! Función de OCULTACIÓN
	protected override void Hide() {
		for (int i = 0; i < items.Count; ++i) {
			VisibilityItems.HideFade(items[i].Drag, 0.3f, 0f);
			VisibilityItems.HideFade(target, 0.3f, 0f);
		}
		CommonHide();
	}

	//! Función de DESTRUCCIÓN DE ITEMS EN ESCENA
	protected override void DestroyItems() {
		for (int i = 0; i < items.Count; i++) {
			Destroy(items[i].Drag);
			Destroy(target);
			Destroy(items[i].BgOnSuccess);
		}
		items.Clear();
		CommonDestroy();
	}

	//! Función de Éxito (para llamada en el invoke)
	private void Success () {
		Hide();
		dispatch(SUCCESS);
	}

	protected override void PushAction(string action = "") {
	}

	//! Clase del wholeItem
    private class ItemData {
        public int Id;
        public GameObject Drag;
        public GameObject BgOnSuccess;
        public bool Joined;

        public ItemData(int id, GameObject drag) {
            Drag = drag;
			Id = id;
            Joined = false;
        }
    }
}
