/*
 * Runs a coin-based upgrade shop for five vehicle parts, keeping the coin balance and each part's
 * level in PlayerPrefs. Start draws each part's saved level as one of three bar objects and prints
 * the prices, while Update re-reads the balance every frame into TotalCoins and the coin label. A
 * purchase needs two UI calls in order: OnClick_Which_Button_Cliked records the button name, then
 * CheckCurrentCoinsCurrencyEnough tests the balance and hands that name to
 * BuyProductWithCoinsCurrency, which deducts coins, raises the level and redraws the bar. Other
 * buttons change scene, request ads through the Admanager object, or grant coins for a rewarded
 * video.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class InAppWithCoins : MonoBehaviour
{
	public AudioClip MyClip;

	public AudioClip MyClipFailinApp;

	public AudioClip MyClipSuccessinApp;

	public AudioSource MyAudioSource;

	/// <summary>
	/// Set by OnClick_Which_Button_Cliked and read by CheckCurrentCoinsCurrencyEnough; it must
	/// equal one of the five button names matched in BuyProductWithCoinsCurrency, or a purchase
	/// does nothing.
	/// </summary>
	public string Which_Button_Cliked;

	public GameObject BtnRewardedVedio;

	/// <summary>
	/// The prices are private, so Unity does not serialize them and the values set in the
	/// constructor are the ones used; each price is both shown in Start and subtracted in
	/// BuyProductWithCoinsCurrency.
	/// </summary>
	private int ArmorPartUpgradePrice;

	private int EnginePartUpgradePrice;

	private int FuelTankUpgradePrice;

	private int N2OTankUpgradePrice;

	private int WheelPartUpgradePrice;

	public Text ArmorPartUpgradePriceText;

	public Text EnginePartUpgradePriceText;

	public Text FuelTankUpgradePriceText;

	public Text N2OTankUpgradePriceText;

	public Text WheelPartUpgradePriceText;

	public int NumberOfArmorPartUpgrade;

	public int NumberOfEnginePartUpgrade;

	public int NumberOfFuelTankPartUpgrade;

	public int NumberOfN2OTankPartUpgrade;

	public int NumberOfWheelPartUpgrade;

	/// <summary>
	/// Three bar objects per part; the Upgrade_ methods keep exactly one of each trio active for
	/// levels 1 to 3.
	/// </summary>
	public GameObject ArmorBarFill1;

	public GameObject ArmorBarFill2;

	public GameObject ArmorBarFill3;

	public GameObject EngineBarFill1;

	public GameObject EngineBarFill2;

	public GameObject EngineBarFill3;

	public GameObject FuelTankBarFill1;

	public GameObject FuelTankBarFill2;

	public GameObject FuelTankBarFill3;

	public GameObject N2OTankBarFill1;

	public GameObject N2OTankBarFill2;

	public GameObject N2OTankBarFill3;

	public GameObject WheelPartBarFill1;

	public GameObject WheelPartBarFill2;

	public GameObject WheelPartBarFill3;

	/// <summary>
	/// Copy of the PlayerPrefs "TotalCoins" value, refreshed each frame by UpdateCoins; purchases
	/// and rewards write to PlayerPrefs directly, and this field catches up on the next frame.
	/// </summary>
	public int TotalCoins;

	public Text CoinsText;

	public int RemainingTotalCoins;

	public Text PurchasingText;

	public GameObject PurchaseWindow;

	public GameObject Admanager;

	/// <summary>
	/// Unity creates MonoBehaviours itself, so this only seeds defaults: the public counts set here
	/// can be replaced by values saved with the scene, while the private prices cannot.
	/// </summary>
	public InAppWithCoins()
	{
		ArmorPartUpgradePrice = 6000;
		EnginePartUpgradePrice = 1500;
		FuelTankUpgradePrice = 2000;
		N2OTankUpgradePrice = 4000;
		WheelPartUpgradePrice = 1000;
		NumberOfArmorPartUpgrade = 4;
		NumberOfEnginePartUpgrade = 4;
		NumberOfFuelTankPartUpgrade = 4;
		NumberOfN2OTankPartUpgrade = 4;
		NumberOfWheelPartUpgrade = 4;
	}

	/// <summary>
	/// A part never bought reads level 0, the default PlayerPrefs.GetInt returns for a missing key;
	/// that falls to the default branch and leaves its bars as they were placed in the scene.
	/// </summary>
	public virtual void Start()
	{
		Upgrade_ArmorPart( PlayerPrefs.GetInt( "ArmorBarFill" ) );
		Upgrade_EnginePart( PlayerPrefs.GetInt( "EngineBarFill" ) );
		Upgrade_FuelTank( PlayerPrefs.GetInt( "FuelTankBarFill" ) );
		Upgrade_N2OTank( PlayerPrefs.GetInt( "N2OTankBarFill" ) );
		Upgrade_WheelPart( PlayerPrefs.GetInt( "WheelPartBarFill" ) );
		this.ArmorPartUpgradePriceText.text = Convert.ToString( ArmorPartUpgradePrice );
		this.EnginePartUpgradePriceText.text = Convert.ToString( EnginePartUpgradePrice );
		this.FuelTankUpgradePriceText.text = Convert.ToString( FuelTankUpgradePrice );
		this.N2OTankUpgradePriceText.text = Convert.ToString( N2OTankUpgradePrice );
		this.WheelPartUpgradePriceText.text = Convert.ToString( WheelPartUpgradePrice );
	}

	public virtual void UpdateCoins()
	{
		this.TotalCoins = PlayerPrefs.GetInt( "TotalCoins" );
		this.CoinsText.text = Convert.ToString( TotalCoins );
	}

	/// <summary>
	/// Pressing X deletes every PlayerPrefs key, so the coin balance and all five part levels read
	/// back as 0 from then on; bars already shown stay as they are until something redraws them.
	/// </summary>
	public virtual void Update()
	{
		UpdateCoins();
		if ( Input.GetKeyDown( KeyCode.X ) )
		{
			PlayerPrefs.DeleteAll();
			Debug.LogError( "Reset All Games" );
		}
	}

	/// <summary>
	/// Must run before CheckCurrentCoinsCurrencyEnough so the purchase uses the right button; the
	/// value persists, so a later check without a new click repeats the last choice.
	/// </summary>
	public virtual void OnClick_Which_Button_Cliked( string Button )
	{
		Which_Button_Cliked = Button;
	}

	public virtual void OnClick_BtnNext()
	{
		this.MyAudioSource.PlayOneShot( this.MyClip);
		Application.LoadLevel( 1 );
	}

	public virtual void OnClick_BtnBack()
	{
		this.MyAudioSource.PlayOneShot( this.MyClip );
		Debug.Log( "Show Ads Here" );
		// The ad request goes by component name and message name, so it relies on the Admanager
		// object carrying a component named AdManager; if GetComponent finds none, the call throws
		// and the scene load below is not reached.
		Admanager.GetComponent( "AdManager" ).SendMessage( "showChartboostAds" );
		Debug.Log( "Show Ads Here" );
		Application.LoadLevel( 0 );
	}

	/// <summary>
	/// The price argument only gates the purchase; the amount taken off comes from the part's own
	/// price field, chosen by Which_Button_Cliked. The check uses TotalCoins as of the last Update.
	/// Example: with 5000 coins and price 6000 the red message shows and nothing is bought; with
	/// 7000 coins the armor purchase runs and leaves 1000.
	/// </summary>
	public virtual void CheckCurrentCoinsCurrencyEnough( int price )
	{
		this.MyAudioSource.PlayOneShot( this.MyClip);
		if ( TotalCoins >= price )
		{
			PurchasingText.color = Color.yellow;
			this.PurchasingText.text = " Purchasing Under Progress ";
			Debug.Log( "Which_Button_Cliked = " + Which_Button_Cliked );
			BuyProductWithCoinsCurrency( Which_Button_Cliked );
		}
		else
		{
			PurchasingText.color = Color.red;
			this.PurchasingText.text = "Coins : " + Convert.ToString( PlayerPrefs.GetInt( "TotalCoins" ) ) + "\n Not Enough Coins to Buy Item ";
			this.MyAudioSource.PlayOneShot( this.MyClipFailinApp );
		}
		// Both branches open the purchase window together with the rewarded-video button, so the
		// player can earn coins after either a failed or a completed purchase.
		this.BtnRewardedVedio.SetActive( true );
		this.PurchaseWindow.SetActive( true );
	}

	public virtual void OnClick_BtnClose()
	{
		this.MyAudioSource.PlayOneShot( this.MyClip);
		this.PurchaseWindow.SetActive( false );
	}

	public virtual void OnClick_BtnRewardedVedio()
	{
		this.MyAudioSource.PlayOneShot( this.MyClip);
		Debug.LogError( "Offer a rewarded Vedio" );
		Admanager.GetComponent( "AdManager" ).SendMessage( "showApplovinAds" );
		// 200 coins are added to PlayerPrefs as soon as the ad message is sent, without waiting
		// for any result from the ad; TotalCoins shows the new sum on the next Update.
		PlayerPrefs.SetInt( "TotalCoins", PlayerPrefs.GetInt( "TotalCoins" ) + 200 );
		this.PurchaseWindow.SetActive( false );
	}

	/// <summary>
	/// Each case allows a purchase while the saved level is 0, 1 or 2, so a part tops out at level
	/// 3 after three purchases. Example: armor at level 2 with 7000 coins becomes level 3 with 1000
	/// left and bar 3 shown, and a further attempt gets the fully upgraded text and the fail sound
	/// with no coins taken. The engine case matches the exact string "BtnEnigneUpgrade", so the
	/// button must send that spelling.
	/// </summary>
	public virtual void BuyProductWithCoinsCurrency( string productno )
	{
		switch (productno)
		{
			case "BtnArmorUpgrade":
			{
				if ( PlayerPrefs.GetInt( "ArmorBarFill" ) <= 2 )
				{
					// Coins are deducted before the level is raised, and the level is read back
					// from PlayerPrefs after each write, so the message and the bar both show the
					// new level.
					PlayerPrefs.SetInt( "TotalCoins", PlayerPrefs.GetInt( "TotalCoins" ) - ArmorPartUpgradePrice );
					PlayerPrefs.SetInt( "ArmorBarFill", PlayerPrefs.GetInt( "ArmorBarFill" ) + 1 );
					Debug.LogError( " ArmorBarFill : " + PlayerPrefs.GetInt( "ArmorBarFill" ) + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt( "TotalCoins" ) );
					PurchasingText.color = Color.green;
					this.PurchasingText.text = " ArmorBarFill : " + Convert.ToString( PlayerPrefs.GetInt( "ArmorBarFill" ) ) + " Successfully Purchased \n Remaing Coins : " + Convert.ToString( PlayerPrefs.GetInt( "TotalCoins" ) );
					Upgrade_ArmorPart( PlayerPrefs.GetInt( "ArmorBarFill" ) );
					this.MyAudioSource.PlayOneShot( this.MyClipSuccessinApp );
				}
				else
				{
					PurchasingText.color = Color.green;
					this.PurchasingText.text = " Armor Fully Upgraded ";
					this.MyAudioSource.PlayOneShot( this.MyClipFailinApp );
				}
				break;
			}
			case "BtnEnigneUpgrade":
			{
				if ( PlayerPrefs.GetInt( "EngineBarFill" ) <= 2 )
				{
					PlayerPrefs.SetInt( "TotalCoins", PlayerPrefs.GetInt( "TotalCoins" ) - EnginePartUpgradePrice );
					PlayerPrefs.SetInt( "EngineBarFill", PlayerPrefs.GetInt( "EngineBarFill" ) + 1 );
					Debug.LogError( " EngineBarFill : " + PlayerPrefs.GetInt( "EngineBarFill" ) + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt( "TotalCoins" ) );
					PurchasingText.color = Color.green;
					this.PurchasingText.text = " EngineBarFill : " + Convert.ToString( PlayerPrefs.GetInt( "EngineBarFill" ) ) + " Successfully Purchased \n Remaing Coins : " + Convert.ToString( PlayerPrefs.GetInt( "TotalCoins" ) );
					Upgrade_EnginePart( PlayerPrefs.GetInt( "EngineBarFill" ) );
					this.MyAudioSource.PlayOneShot( this.MyClipSuccessinApp );
				}
				else
				{
					PurchasingText.color = Color.green;
					this.PurchasingText.text = " Engine Fully Upgraded ";
					this.MyAudioSource.PlayOneShot( this.MyClipFailinApp );
				}
				break;
			}
			case "BtnFuelUpgrade":
			{
				if ( PlayerPrefs.GetInt( "FuelTankBarFill" ) <= 2 )
				{
					PlayerPrefs.SetInt( "TotalCoins", PlayerPrefs.GetInt( "TotalCoins" ) - FuelTankUpgradePrice );
					PlayerPrefs.SetInt( "FuelTankBarFill", PlayerPrefs.GetInt( "FuelTankBarFill" ) + 1 );
					Debug.LogError( " FuelTankBarFill : " + PlayerPrefs.GetInt( "FuelTankBarFill" ) + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt( "TotalCoins" ) );
					PurchasingText.color = Color.green;
					this.PurchasingText.text = " FuelTankBarFill : " + Convert.ToString( PlayerPrefs.GetInt( "FuelTankBarFill" ) ) + " Successfully Purchased \n Remaing Coins : " + Convert.ToString( PlayerPrefs.GetInt( "TotalCoins" ) );
					Upgrade_FuelTank( PlayerPrefs.GetInt( "FuelTankBarFill" ) );
					this.MyAudioSource.PlayOneShot( this.MyClipSuccessinApp );
				}
				else
				{
					PurchasingText.color = Color.green;
					this.PurchasingText.text = " Fuel Tank Fully Upgraded ";
					this.MyAudioSource.PlayOneShot( this.MyClipFailinApp );
				}
				break;
			}
			case "BtnN2OUpgrade":
			{
				if ( PlayerPrefs.GetInt( "N2OTankBarFill" ) <= 2 )
				{
					PlayerPrefs.SetInt( "TotalCoins", PlayerPrefs.GetInt( "TotalCoins" ) - N2OTankUpgradePrice );
					PlayerPrefs.SetInt( "N2OTankBarFill", PlayerPrefs.GetInt( "N2OTankBarFill" ) + 1 );
					Debug.LogError( " N2OTankBarFill : " + PlayerPrefs.GetInt( "N2OTankBarFill" ) + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt( "TotalCoins" ) );
					PurchasingText.color = Color.green;
					this.PurchasingText.text = " N2OTankBarFill : " + Convert.ToString( PlayerPrefs.GetInt( "N2OTankBarFill" ) ) + " Successfully Purchased \n Remaing Coins : " + Convert.ToString( PlayerPrefs.GetInt( "TotalCoins" ) );
					Upgrade_N2OTank( PlayerPrefs.GetInt( "N2OTankBarFill" ) );
					this.MyAudioSource.PlayOneShot( this.MyClipSuccessinApp );
				}
				else
				{
					PurchasingText.color = Color.green;
					this.PurchasingText.text = " N2O Tank Fully Upgraded ";
					this.MyAudioSource.PlayOneShot( this.MyClipFailinApp );
				}
				break;
			}
			case "BtnWheelUpgrade":
			{
				if ( PlayerPrefs.GetInt( "WheelPartBarFill" ) <= 2 )
				{
					PlayerPrefs.SetInt( "TotalCoins", PlayerPrefs.GetInt( "TotalCoins" ) - WheelPartUpgradePrice );
					PlayerPrefs.SetInt( "WheelPartBarFill", PlayerPrefs.GetInt( "WheelPartBarFill" ) + 1 );
					Debug.LogError( " WheelPartBarFill : " + PlayerPrefs.GetInt( "WheelPartBarFill" ) + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt( "TotalCoins" ) );
					PurchasingText.color = Color.green;
					this.PurchasingText.text = " WheelPartBarFill : " + Convert.ToString( PlayerPrefs.GetInt( "WheelPartBarFill" ) ) + " Successfully Purchased \n Remaing Coins : " + Convert.ToString( PlayerPrefs.GetInt( "TotalCoins" ) );
					Upgrade_WheelPart( PlayerPrefs.GetInt( "WheelPartBarFill" ) );
					this.MyAudioSource.PlayOneShot( this.MyClipSuccessinApp );
				}
				else
				{
					PurchasingText.color = Color.green;
					this.PurchasingText.text = "Wheels Parts Fully Upgraded ";
					this.MyAudioSource.PlayOneShot( this.MyClipFailinApp );
				}
				break;
			}
		}
	}

	/// <summary>
	/// Maps a level to the bar objects: 1, 2 and 3 each activate their own bar and hide the other
	/// two, while any other value, such as 0 or a level above 3, only logs and changes nothing. The
	/// other four Upgrade_ methods follow the same pattern for their own parts.
	/// </summary>
	public virtual void Upgrade_ArmorPart( int UpgradeNumber )
	{
		switch (UpgradeNumber)
		{
			case 1:
			{
				ArmorBarFill1.SetActive( true );
				this.ArmorBarFill2.SetActive( false );
				this.ArmorBarFill3.SetActive( false );
				break;
			}
			case 2:
			{
				ArmorBarFill1.SetActive( false );
				this.ArmorBarFill2.SetActive( true );
				this.ArmorBarFill3.SetActive( false );
				break;
			}
			case 3:
			{
				ArmorBarFill1.SetActive( false );
				this.ArmorBarFill2.SetActive( false );
				this.ArmorBarFill3.SetActive( true );
				break;
			}
			default:
			{
				Debug.Log( "Armor Upgrade Max" );
				break;
			}
		}
	}

	public virtual void Upgrade_EnginePart( int UpgradeNumber )
	{
		switch (UpgradeNumber)
		{
			case 1:
			{
				EngineBarFill1.SetActive( true );
				this.EngineBarFill2.SetActive( false );
				this.EngineBarFill3.SetActive( false );
				break;
			}
			case 2:
			{
				EngineBarFill1.SetActive( false );
				this.EngineBarFill2.SetActive( true );
				this.EngineBarFill3.SetActive( false );
				break;
			}
			case 3:
			{
				EngineBarFill1.SetActive( false );
				this.EngineBarFill2.SetActive( false );
				this.EngineBarFill3.SetActive( true );
				break;
			}
			default:
			{
				Debug.Log( "Engine Upgrade Max" );
				break;
			}
		}
	}

	public virtual void Upgrade_FuelTank( int UpgradeNumber )
	{
		switch (UpgradeNumber)
		{
			case 1:
			{
				FuelTankBarFill1.SetActive( true );
				this.FuelTankBarFill2.SetActive( false );
				this.FuelTankBarFill3.SetActive( false );
				break;
			}
			case 2:
			{
				FuelTankBarFill1.SetActive( false );
				this.FuelTankBarFill2.SetActive( true );
				this.FuelTankBarFill3.SetActive( false );
				break;
			}
			case 3:
			{
				FuelTankBarFill1.SetActive( false );
				this.FuelTankBarFill2.SetActive( false );
				this.FuelTankBarFill3.SetActive( true );
				break;
			}
			default:
			{
				Debug.Log( "Fuel Tank Upgrade Max" );
				break;
			}
		}
	}

	public virtual void Upgrade_N2OTank( int UpgradeNumber )
	{
		switch (UpgradeNumber)
		{
			case 1:
			{
				N2OTankBarFill1.SetActive( true );
				this.N2OTankBarFill2.SetActive( false );
				this.N2OTankBarFill3.SetActive( false );
				break;
			}
			case 2:
			{
				N2OTankBarFill1.SetActive( false );
				this.N2OTankBarFill2.SetActive( true );
				this.N2OTankBarFill3.SetActive( false );
				break;
			}
			case 3:
			{
				N2OTankBarFill1.SetActive( false );
				this.N2OTankBarFill2.SetActive( false );
				this.N2OTankBarFill3.SetActive( true );
				break;
			}
			default:
			{
				Debug.Log( "N2O Tank Upgrade Max" );
				break;
			}
		}
	}

	public virtual void Upgrade_WheelPart( int UpgradeNumber )
	{
		switch (UpgradeNumber)
		{
			case 1:
			{
				WheelPartBarFill1.SetActive( true );
				this.WheelPartBarFill2.SetActive( false );
				this.WheelPartBarFill3.SetActive( false );
				break;
			}
			case 2:
			{
				WheelPartBarFill1.SetActive( false );
				this.WheelPartBarFill2.SetActive( true );
				this.WheelPartBarFill3.SetActive( false );
				break;
			}
			case 3:
			{
				WheelPartBarFill1.SetActive( false );
				this.WheelPartBarFill2.SetActive( false );
				this.WheelPartBarFill3.SetActive( true );
				break;
			}
			default:
			{
				Debug.Log( "Wheel Part Upgrade Max" );
				break;
			}
		}
	}
}
