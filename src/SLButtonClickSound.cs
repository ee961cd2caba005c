/*
 * Keeps one instance alive across scene loads and separately builds click-sound objects from the
 * "prefabs/UI_ButtonClickSound" resource, which is loaded once, cached in a static field and
 * instantiated anew, named "UI_ButtonClickSound", on each call.
 */
using UnityEngine;

public class SLButtonClickSound : MonoBehaviour {	
    static SLButtonClickSound instance;
    
    private static GameObject mUIButtonClickSound = null;
    
    public static SLButtonClickSound Instance
    {
        get 
        { 
            return instance; 
        }
    }

    public static GameObject CreateUIButtonClickSound()
    {
        if(mUIButtonClickSound == null)
        {
            mUIButtonClickSound = Resources.Load("prefabs/UI_ButtonClickSound") as GameObject;
        }

        GameObject lGameObject = Instantiate(mUIButtonClickSound) as GameObject;

        lGameObject.name = "UI_ButtonClickSound";

        return lGameObject;
    }

    void Awake()
    {
        // A second copy destroys its whole GameObject and returns before reaching
        // DontDestroyOnLoad.
        if (instance != null && instance != this) {
            Destroy(this.gameObject);
            return;
        } else {
            instance = this;
        }
        DontDestroyOnLoad (this.gameObject);
    }
}
