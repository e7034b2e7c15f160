using Prefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// The weapon table and the player's gun slots. Index 8 is the grenade slot; DEAGLE is the only
/// sub gun, every other gun goes into the main slot.
/// </summary>
public class WeaponManagerR
{
	/// <summary> Fire-power rank of ids 0..9; 8 and 9 are the packs of guns 3 and 5. </summary>
	public static int[] wpFire = { 1, 3, 2, 4, 5, 7, 6, 2, 4, 7 };

	/// <summary> 1 where Recommended may offer the id: the guns and packs sold for money. </summary>
	public static int[] CanRecommend = { 0, 0, 1, 1, 0, 1, 0, 0, 1, 1 };

	private WeaponR[] weapons =
	{
		//           id sniper power FRATES RELOAD clip  price clipPrice PurchaseId PurchasePrice
		new WeaponR(0, true,   60, 1.2f,  2.5f,  5,     0, 20, -1, null),
		new WeaponR(1, true,  100, 1.2f,  3f,    5,  5000, 30, -1, null),
		new WeaponR(2, true,   80, 0.6f,  2.5f, 10,  8000, 30,  0, "0.99"),
		new WeaponR(3, false,  50, 0.1f,  2f,   30, 10000, 20,  1, "2.99"),
		new WeaponR(4, true,  150, 0.8f,  3f,    5, 12000, 40, -1, null),
		new WeaponR(5, false,  70, 0.08f, 2f,   30, 30000, 30,  2, "10.99"),
		new WeaponR(6, true,  200, 1f,    3f,    6, 20000, 50, -1, null),
		new WeaponR(7, true,   45, 0.4f,  1.5f,  7,  3000, 15, -1, null),
		new WeaponR(8, false, 200, 1f,    1f,    6,     0, 50, -1, null),
	};

	public WeaponR GetWeapon(int index)
	{
		return weapons[index];
	}

	public WeaponR GetCurSelectWeapon()
	{
		return weapons[getCurSelectedGun()];
	}

	public int getCurSelectedGun()
	{
		return PlayerRManager.player.curSelectedGun;
	}

	public int getCurSelectedMainGun()
	{
		return PlayerRManager.player.getCurSelectedMainGun();
	}

	public int getCurSelectedSubGun()
	{
		return PlayerRManager.player.getCurSelectedSubGun();
	}

	/// <summary> Puts the gun into its slot and makes it the current gun. </summary>
	public void EquipeGun(int index)
	{
		PlayerR player = PlayerRManager.player;
		if (index == (int)GUNS.DEAGLE)
		{
			player.setCurSelectedSubGun(index);
		}
		else if (index != (int)GameConfig.WAPPEN.GRENADES)
		{
			player.setCurSelectedMainGun(index);
		}
		player.setCurSelectedGun(index);
	}

	public bool CheckCurGunEquiped(int index)
	{
		// Only the gun's own slot counts: a new player's empty sub slot holds gun 0 too.
		return index == (index == (int)GUNS.DEAGLE ? getCurSelectedSubGun() : getCurSelectedMainGun());
	}

	public bool isSniper(int index)
	{
		return weapons[index].bSniper;
	}

	public bool isJujiCurSelectGun()
	{
		return GetCurSelectWeapon().bSniper;
	}

	public void SwitchWeapon(int index)
	{
		EquipeGun(index);
	}

	/// <summary> The product name of a gun sold for money; null for coin guns. </summary>
	public string getPayItemName(GUNS gun)
	{
		WeaponR w = weapons[(int)gun];
		return w.PurchaseId >= 0 ? w.name : null;
	}
}

/// <summary>
/// One weapon: fixed data from the table, and the saved state (owned, spare clips, loaded
/// bullets). The flag of the two-argument setters says whether to flush the store now; the change
/// is saved either way.
/// </summary>
public class WeaponR
{
	public int id;
	public string name;
	public string spriteName;
	/// <summary> The larger sprite that Recommended shows. </summary>
	public string name_1;
	public bool bSniper;
	public int attackPower;
	/// <summary> Seconds between shots. </summary>
	public float FRATES;
	/// <summary> Reload seconds. </summary>
	public float RELOAD;
	public int bulletsPerClip;
	/// <summary> Coins. </summary>
	public int price;
	public int clipPrice;
	/// <summary> The product PaymentTool sells; -1 for guns sold for coins only. </summary>
	public int PurchaseId;
	/// <summary> Dollars. </summary>
	public string PurchasePrice;

	public WeaponR(int id, bool bSniper, int attackPower, float FRATES, float RELOAD, int bulletsPerClip,
		int price, int clipPrice, int PurchaseId, string PurchasePrice)
	{
		this.id = id;
		name = ((GUNS)id).ToString();
		spriteName = name;
		name_1 = "1" + name;
		this.bSniper = bSniper;
		this.attackPower = attackPower;
		this.FRATES = FRATES;
		this.RELOAD = RELOAD;
		this.bulletsPerClip = bulletsPerClip;
		this.price = price;
		this.clipPrice = clipPrice;
		this.PurchaseId = PurchaseId;
		this.PurchasePrice = PurchasePrice;
	}

	/// <summary> A new player owns the starter gun and the grenade slot. </summary>
	public bool active { get { return Prefs.GetBool("W.active" + id, id == 0 || id == (int)GameConfig.WAPPEN.GRENADES); } }

	/// <summary> Spare clips; a gun starts with 5, grenades with none. </summary>
	public int clips { get { return Prefs.GetInt("W.clips" + id, id == (int)GameConfig.WAPPEN.GRENADES ? 0 : 5); } }

	/// <summary> Loaded bullets; every weapon starts with a full clip. </summary>
	public int bullets { get { return Prefs.GetInt("W.bullets" + id, bulletsPerClip); } }

	public string getName()
	{
		return name;
	}

	public void setActive(bool active)
	{
		setActive(active, true);
	}

	public void setActive(bool active, bool flush)
	{
		Prefs.SetBool("W.active" + id, active);
		if (flush) Prefs.Flush();
	}

	public int getBulletsPerClip()
	{
		return bulletsPerClip;
	}

	public int getClips()
	{
		return clips;
	}

	public void setClips(int clips)
	{
		setClips(clips, true);
	}

	public void setClips(int clips, bool flush)
	{
		Prefs.SetInt("W.clips" + id, clips);
		if (flush) Prefs.Flush();
	}

	public int getBullets()
	{
		return bullets;
	}

	public void setBullets(int bullets)
	{
		setBullets(bullets, true);
	}

	public void setBullets(int bullets, bool flush)
	{
		Prefs.SetInt("W.bullets" + id, bullets);
		if (flush) Prefs.Flush();
	}

	public int getClipPrice()
	{
		return clipPrice;
	}
}

public class WeaponRecommend
{
	/// <summary> The first gun not owned yet that fires harder than the main gun, or -1. </summary>
	public static int getRecommendWeaponIndex()
	{
		WeaponManagerR wm = GameR.weaponManager;
		for (int i = 0; i < (int)GameConfig.WAPPEN.GRENADES; i++)
		{
			if (!wm.GetWeapon(i).active && WeaponManagerR.wpFire[i] > WeaponManagerR.wpFire[wm.getCurSelectedMainGun()])
			{
				return i;
			}
		}
		return -1;
	}
}
