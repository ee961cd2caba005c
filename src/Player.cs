using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tracks one player's identity, avatar and turn results. SetDataTurn counts every turn and every
/// success, records each newly won category once, and recomputes the score as a success percentage.
/// </summary>
public class Player {

	string playerName;
	string ageRange;
	int idAvatar;
	Avatar avatar;
	int score;
	List<string> categories;
	int counterTotal;
	int counterSuccess;
	int idPositionColor;
	bool isTurnFinished;

	public Player(string playerName, string ageRange, int idAvatar){
		this.playerName = playerName;
		this.ageRange = ageRange;
		this.idAvatar = idAvatar;
		this.avatar = new Avatar(this.idAvatar);
		counterTotal = counterSuccess = 0;
		categories = new List<string>();
	}

	public string GetPlayerName(){
		return playerName;
	}

	public string GetAgeRange(){
		return ageRange;
	}

	public int GetIdAvatar(){
		return idAvatar;
	}

	public Avatar GetAvatar(){
		return avatar;
	}

	public int Score{ get { return score; } }
	/// <summary>
	/// Returns the live list, so callers can change it directly.
	/// </summary>
	public List<string> Categories{ get { return categories; } }
	public int TotalCategories{ get { return categories.Count; } }

	public int IdPositionColor{
		get{ return idPositionColor; }
		set{ idPositionColor = value; }
	}

	public bool IsTurnFinished{
		get{ return isTurnFinished; }
		set{ isTurnFinished = value; }
	}

	/// <summary>
	/// Returns true only when a successful turn adds a category not yet held; a failed turn never
	/// adds one.
	/// </summary>
	public bool SetDataTurn(bool isSuccess, string idCategory){
		counterTotal++;
		bool isNewCategory;
		if(isSuccess) {
			counterSuccess++;
			isNewCategory = SetCategory(idCategory);
		} else {
			isNewCategory = false;
		}
		// Integer percentage, truncated; counterTotal was just incremented so it is never zero.
		// Two successes in three turns give 200 / 3 = 66.
		score = 100 * counterSuccess / counterTotal;
		return isNewCategory;
	}

	bool SetCategory(string idCategory){
		bool added = false;
		if(!IsCategoryAdded(idCategory)) {
			categories.Add(idCategory);
			added = true;
		}
		return added;
	}

	bool IsCategoryAdded(string idCategory){
		bool found = false;
		for(int i=0;i<categories.Count;i++) {
			if(categories[i] == idCategory) {
				found = true;
				break;
			}
		}
		return found;
	}

}
