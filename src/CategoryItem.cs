/*
 * Immutable record tying a category id to a path and the roulette index it belongs to, all set
 * once in the constructor.
 */
using UnityEngine;

public class CategoryItem {

	string path;
	string id;
	int idRoullete;

	public CategoryItem(string id, string path, int idRoullete){
		this.path = path;
		this.id = id;
		this.idRoullete = idRoullete;
	}

	public string Path{ get { return path; } }
	public string Id{ get { return id; } }
	public int IdRoullete{ get { return idRoullete; } }

}
