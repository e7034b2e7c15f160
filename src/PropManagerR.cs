using UnityEngine;
using Prefs = PreviewLabs.PlayerPrefs;

/// <summary> The props: one of each kind. A new player has 3 medkits, 3 decoys and 6 grenades. </summary>
public class PropManagerR
{
	private PropR medical = new PropR("Medical", 3, 100, 1f, 0);
	private PropR decoy = new PropR("Decoy", 3, 200, 60f, 0);
	private PropR grenades = new PropR("Grenade", 6, 150, 10f, 0);
	private PropR gloves = new PropR("Gloves", 0, 500, 1f, 10);
	private PropR armor = new PropR("Armor", 0, 800, 1f, 10);

	public PropR getMedical()
	{
		return medical;
	}

	public PropR getDecoy()
	{
		return decoy;
	}

	public PropR getCurSelectedGrenades()
	{
		return grenades;
	}

	public PropR getCurSelectedGloves()
	{
		return gloves;
	}

	public PropR getCurSelectedArmor()
	{
		return armor;
	}
}

/// <summary>
/// A prop: saved count and, for armor and gloves, the saved wear of the item in use (rounds left).
/// The flag of the two-argument setters says whether to flush the store now; the change is saved
/// either way.
/// </summary>
public class PropR
{
	public string spriteName;
	public int price;
	/// <summary> The decoy prefab PlayUI throws (GameResR hands it over). </summary>
	public GameObject pref;
	private int startCount;
	/// <summary> Cooldown seconds of decoys and grenades. </summary>
	private float power;
	private int fullDamage;

	public PropR(string name, int startCount, int price, float power, int fullDamage)
	{
		spriteName = name;
		this.startCount = startCount;
		this.price = price;
		this.power = power;
		this.fullDamage = fullDamage;
	}

	public int count { get { return Prefs.GetInt("P.count" + spriteName, startCount); } }

	public int getCount()
	{
		return count;
	}

	public void setCount(int count)
	{
		setCount(count, true);
	}

	/// <summary> When an item is used up, or the first one comes in, the next item starts unworn. </summary>
	public void setCount(int count, bool flush)
	{
		if (fullDamage > 0 && (count < this.count || this.count <= 0))
		{
			Prefs.SetInt("P.damage" + spriteName, fullDamage);
		}
		Prefs.SetInt("P.count" + spriteName, count);
		if (flush) Prefs.Flush();
	}

	public int getPrice()
	{
		return price;
	}

	public float getPower()
	{
		return power;
	}

	public int getDamage()
	{
		return Prefs.GetInt("P.damage" + spriteName, fullDamage);
	}

	public void setDamage(int damage, bool flush)
	{
		Prefs.SetInt("P.damage" + spriteName, damage);
		if (flush) Prefs.Flush();
	}
}
