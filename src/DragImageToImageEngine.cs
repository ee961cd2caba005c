using UnityEngine;
using System;
using System.Collections.Generic;

/**
@ingroup gameEngines
@class DragImageToImageEngine
@brief Comprende toda la lógica y comunicación con PlayMaker para procesar la acción de arrastrar imágenes a imágenes, más enfocado en el aprendizaje de borrado y repintado de imágenes (Pues es muy común el arrastre de imagenes de rellenar (coger el rollo de papel azul y rellenar) o de eliminar (coger la goma y borrar))
@brief También permite que el acierto del ejercicio viaje con una imagen de recompensa tras completarlo correctamente (BgOnSuccess) */

public class DragImageToImageEngine : EngineCommon {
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
	private GameObject imageBgOnSuccess;

	[SerializeField][Header("-- Own Properties --")]
	private GameObject[] imagesDrag;
	[SerializeField]
	private GameObject[] imagesTarget;
	[SerializeField]
	private Vector3 positionDrag;
	[SerializeField]
    private Vector3 positionTarget;
	[SerializeField]
	private bool isCenterDragItemsX = true;
    [SerializeField]
    private bool isCenterTargetsX = true;
    [SerializeField]
    private float marginLeftDrag = 0.5f;
    [SerializeField]
    private float marginLeftTarget = 0.5f;
	[SerializeField]
	private float posYBgOnSuccess = 1.45F;
	#endregion

	private List<ItemData> items;
	private bool isInit;
	private bool checkHideCompleted;
	private float widthDrags;
	private float widthTargets;

	//! Método para atribuir un margen izquierdo al arrastrar (drag) y al target
	public void SetMarginLeft (float marginLeftDrag, float marginLeftTarget) {
	    this.marginLeftDrag = marginLeftDrag;
	    this.marginLeftTarget = marginLeftTarget;
	}

	//! Inicialización de DragImageToImageEngine
    /*!
         \param questionText: Texto de la pregunta del ejercicio
         \param soundQuestion: Soundclip de grabación de la pregunta del ejercicio.
         \param imagesDrag: Array de imagenes de drag.
     	 \param imagesTarget: Array de imagenes target.
    */
	public void Init (string questionText = "", AudioClip soundQuestion = null, GameObject[] imagesDrag = null, GameObject[] imagesTarget = null, int id = 0) {
		GameObject itemDrag, itemTarget, bgOnSuccess;

		if (imagesDrag != null) {
			this.imagesDrag = imagesDrag;
		}
		if (imagesTarget != null) {
			this.imagesTarget = imagesTarget;
		}
		if (id != 0) {
			this.id = id;
		}

		//Print error en caso de no tener la misma cantidad de objetos a arrastrar asignados a los objetivos/target asignados
		if (this.imagesDrag.Length != this.imagesTarget.Length) {
			throw new UnityException ("\n=====> HAY QUE INCLUIR EL MISMO NÚMERO DE IMAGENES A ARRASTRAR QUE LAS IMÁGENES OBJETIVO <=====");
		}

		MakePopupItems();
		MakeQuestion(questionText, soundQuestion);

		items = new List<DragImageToImageEngine.ItemData>();
		isInit = checkHideCompleted = false;
		widthDrags = widthTargets = 0f;
		for (int i = 0; i < this.imagesDrag.Length; ++i) {
			itemTarget = InstantiateGameObject(this.imagesTarget[i], true);
			TBDragToMove tbDragToMoveTarget = itemTarget.GetComponent<TBDragToMove>();
			if (tbDragToMoveTarget != null) {
				tbDragToMoveTarget.enabled = false;
			}
			itemDrag = InstantiateGameObject(this.imagesDrag[i], true);
			itemDrag.GetComponent<Collider>().enabled = true;
			// Every pair gets its own reward image. It is scaled in and shown only when that pair
			// is matched.
			bgOnSuccess = InstantiateGameObject(imageBgOnSuccess, true);
			items.Add(new ItemData(i, itemDrag, itemTarget, bgOnSuccess));
			// Widths include a margin between items but not before the first. For example, three
			// 1-wide items with a 0.5 margin give a total of 4.
			widthTargets += items[i].Target.GetComponent<Renderer>().bounds.size.x;
			widthDrags += items[i].Drag.GetComponent<Renderer>().bounds.size.x;
			if (i > 0) {
				widthDrags += marginLeftDrag;
				widthTargets += marginLeftTarget;
			}
		}

		SetPositionsItems(true);
		SetPositionsItems(false);
		CommonInit();
		isInit = true;
	}

	/*! Función de seteamiento de posiciones */
	private void SetPositionsItems (bool isDragItems) {
		float nextItemPosX = 0f;
		float maxWidth = 0f;
		float marginLeftItem = 0f;
		Vector3 posTemp;
		GameObject currentItem;
		bool isCenterItemsX = false;

		// This shuffles the shared list before each row is laid out. Because drags and targets are
		// shuffled separately, their left-to-right orders differ. Matching uses Id, so it does not
		// depend on these positions.
		Utilities.ShuffleItems<DragImageToImageEngine.ItemData>(items);

		if (isDragItems) {
			posTemp = positionDrag;
			isCenterItemsX = isCenterDragItemsX;
			maxWidth = widthDrags;
			marginLeftItem = marginLeftDrag;
    	} else {
    		posTemp = positionTarget;
            isCenterItemsX = isCenterTargetsX;
            maxWidth = widthTargets;
            marginLeftItem = marginLeftTarget;
    	}

    	for (int i = 0; i < items.Count; i++) {
			currentItem = isDragItems ? items[i].Drag : items[i].Target;

			if (i == 0) {
				float centralX = isCenterItemsX ? MathUtilities.GetCentralX(maxWidth) : posTemp.x;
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
		if (items != null) {
			bool end = false;
			for (int i = 0; i < items.Count; i++) {
				// Only unjoined targets are tested. A matched drag stays where it was dropped, and
				// the target it sits on has already been skipped.
				if (!items[i].Joined) {
					GameObject target = items[i].Target;
					for (int j = 0; j < items.Count; j++) {
	                	GameObject drag = items[j].Drag;
	   					// The first drag overlapping this target decides the result. A correct Id
	   					// joins the pair. Any other overlapping drag ends the exercise as a
	   					// failure.
	   					if (drag.GetComponent<Collider>().bounds.Intersects(target.GetComponent<Collider>().bounds)) {
	   						end = true;
	   						if (items[i].Id == items[j].Id) {
	   							items[i].Joined = true;
	   							iTween.MoveTo(drag.gameObject, iTween.Hash("position", target.transform.position, "time", 0.3f, "easetype",  iTween.EaseType.easeOutBack));
		    					VisibilityItems.HideFade(drag, 0.4f, 0f);
		    					drag.GetComponent<TBDragToMove>().enabled = false;
								if (soundRelease != null) {
				   					SoundUtilities.PlayClip2D(soundRelease, new Vector3(0f, 0f, 0f), 1f, "TempAudio", false);
				 				}
		    					// On the final match CheckSuccess has already hidden everything
		    					// and dispatched SUCCESS. The reward animation only runs for
		    					// earlier matches.
		    					if (!CheckSuccess()) {
		    						// The reward starts at zero scale so that ScaleTo grows it in.
		    						// It is centred on the target at a fixed height, just behind
		    						// the target in Z.
		    						items[i].BgOnSuccess.transform.localScale = Vector3.zero;
		    						items[i].BgOnSuccess.transform.position = new Vector3(target.transform.position.x + 				 		
		   													(target.GetComponent<Renderer>().bounds.size.x / 2f) - items[i].BgOnSuccess.GetComponent<Renderer>().bounds.size.x / 2f,
		   													posYBgOnSuccess, target.transform.position.z + 0.1f);
		   							iTween.ScaleTo(items[i].BgOnSuccess, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.0f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		   							VisibilityItems.ShowFade(items[i].BgOnSuccess, 0.1f, 0f);
		   							MakeMagicEffect(items[i].Target);
							    }
							} else if (!items[i].Joined) {
								Hide();
		    					Failure();
							}
							break;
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

	//! Función de OCULTACIÓN
	protected override void Hide() {
		for (int i = 0; i < items.Count; ++i) {
			VisibilityItems.HideFade(items[i].Drag, 0.3f, 0f);
			VisibilityItems.HideFade(items[i].Target, 0.3f, 0f);
			VisibilityItems.HideFade(items[i].BgOnSuccess, 0.3f, 0f);
		}
		CommonHide();
	}

	//! Función de DESTRUCCIÓN DE ITEMS EN ESCENA
	protected override void DestroyItems() {
		for (int i = 0; i < items.Count; i++) {
			Destroy(items[i].Drag);
			Destroy(items[i].Target);
			Destroy(items[i].BgOnSuccess);
		}
		items.Clear();
		CommonDestroy();
	}

	/*! Función que verifica, mediante el estado "joined" de todas las imágenes existentes, que el ejercicio ha sido completado correctamente.
		1. Sí lo ha completado (result == true) >>> Ocultamos todos los elementos de la escena y hacemos un SUCCESS
		2. No lo ha completado (result == false)
	 */
	private bool CheckSuccess () {
		bool result = true;
		for (int i = 0; i < items.Count; i++ ) {
			if (!items[i].Joined) {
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

	protected override void PushAction(string action = "") {
	}

	//! Clase del wholeItem
	private class ItemData {
		public int Id;
		public GameObject Drag;
		public GameObject Target;
		public GameObject BgOnSuccess;
		public bool Joined;

		public ItemData(int id, GameObject drag, GameObject target, GameObject bgOnSuccess) {
			Drag = drag;
			Target = target;
			BgOnSuccess = bgOnSuccess;
			Id = id;
			Joined = false;
		}
	}
}
