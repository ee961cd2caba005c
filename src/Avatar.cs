using System.Collections.Generic;

/// <summary>
/// A player's avatar: its profile, the avatar id chosen at player setup (the same id names the
/// avatar's objects, sounds and party figure), and the accessories put on it, one per type.
/// </summary>
public class Avatar
{
	private int idProfile;
	private Dictionary<string, int> accessories = new Dictionary<string, int>();

	public Avatar(int idProfile)
	{
		this.idProfile = idProfile;
	}

	public int GetAvatarProfile()
	{
		return this.idProfile;
	}

	/// <summary>
	/// Puts the accessory on, in place of the one of the same type if there was one.
	/// </summary>
	public void SetAccessory(string type, int idAccessory)
	{
		this.accessories[type] = idAccessory;
	}

	/// <summary>
	/// The ids of the accessories worn, one per type, in the order their types were first chosen.
	/// </summary>
	public int[] GetAccessoriesIDArray()
	{
		return new List<int>(this.accessories.Values).ToArray();
	}
}
