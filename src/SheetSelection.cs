using UnityEngine;

public class SheetSelection : MonoBehaviour {
	/// <summary>
	/// Starts at 0; setter stores any int unchecked, including negatives.
	/// </summary>
	int mSheetNumber=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SetSheetNumber(int n){
		mSheetNumber = n;
	}
	public int GetSheetNumber(){
		return mSheetNumber;
	}
}
