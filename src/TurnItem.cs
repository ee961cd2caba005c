/*
 * Read-only record of one turn: which player, which category came up, and the roulette index.
 */
using UnityEngine;

public class TurnItem  {

	Player player;
	CategoryItem category;
	int idRoullete;

	public TurnItem(Player player, CategoryItem category, int idRoullete){
		this.player = player;
		this.category = category;
		this.idRoullete = idRoullete;
	}	

	public Player Player{ get { return player; } }
	public CategoryItem Category{ get { return category; } }
	public int IdRoullete{ get {return idRoullete; } }

}
