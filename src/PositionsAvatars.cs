/*
 * Gives fixed positions for one to five player avatars laid out in a row; every slot shares the
 * same y and z, and only x varies.
 */
using UnityEngine;

public static class PositionsAvatars {

	public const int ONE_PLAYER=1;
	public const int TWO_PLAYERS=2;
	public const int THREE_PLAYERS =3;
	public const int FOUR_PLAYERS=4;
	public const int FIVE_PLAYERS = 5;
	
	/// <summary>
	/// Shared height and depth of every avatar slot.
	/// </summary>
	const float Y_POS = -3.3f;
	const float Z_POS = 1f;
	
	/// <summary>
	/// Returns an array whose length equals numPlayers for 1 to 5; any other count returns null, so
	/// callers must stay within that range.
	/// </summary>
	public static Vector3[] GetPositions(int numPlayers){
		
		Vector3 [] positionsAvatars = null;
		
		switch(numPlayers){
		case FIVE_PLAYERS:
			
			positionsAvatars = new Vector3[5];
			
			// Slots run left to right, index 0 being the leftmost.
			positionsAvatars[0] = new Vector3(-7.3f , Y_POS, Z_POS);
			positionsAvatars[1] = new Vector3(-3.6f , Y_POS, Z_POS);
			positionsAvatars[2] = new Vector3(0.1f , Y_POS, Z_POS);
			positionsAvatars[3] = new Vector3(3.839602f , Y_POS, Z_POS);
			positionsAvatars[4] = new Vector3(7.4f, Y_POS, Z_POS);
			

			break;
		case FOUR_PLAYERS:
			positionsAvatars = new Vector3[4];
			
			positionsAvatars[0] = new Vector3(-6.82f , Y_POS, Z_POS);
			positionsAvatars[1] = new Vector3(-2.3f , Y_POS, Z_POS);
			positionsAvatars[2] = new Vector3(2.3f , Y_POS, Z_POS);
			positionsAvatars[3] = new Vector3(6.97f , Y_POS, Z_POS);
			break;
		case THREE_PLAYERS:
			
			positionsAvatars = new Vector3[3];
			
			positionsAvatars[0] = new Vector3(-4.55f , Y_POS, Z_POS);
			positionsAvatars[1] = new Vector3(0 , Y_POS, Z_POS);
			positionsAvatars[2] = new Vector3(4.51f , Y_POS, Z_POS);
			break;
		case TWO_PLAYERS:
			positionsAvatars = new Vector3[2];
			
			positionsAvatars[0] = new Vector3(-2.32f , Y_POS, Z_POS);
			positionsAvatars[1] = new Vector3(3f , Y_POS, Z_POS);
			break;
		case ONE_PLAYER:
			
			positionsAvatars = new Vector3[1];
			
			positionsAvatars[0] = new Vector3(0.1f , Y_POS, Z_POS);
			break;
		}			
		return positionsAvatars;
	}	
}
