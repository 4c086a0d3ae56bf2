/*
 * Opens a more-games page with tracking parameters built from gameName, cobrand and a zone tag,
 * and also loads the menu scene and toggles sound. Each click method passes its own zone tag to
 * moreGamesClick. moreGamesClick builds the query string and hands it to OpenURL, which either
 * redirects the hosting page or opens the address directly.
 */
using UnityEngine;
public class MoreGamesButton2 : MonoBehaviour
{

    /// <summary>
    /// Each value's underlying number, 0 to 10, matches a slot in the three static arrays below.
    /// </summary>
    public enum Cobrands
    {
        simple,
        dailyfreegames,
        gamesfree,
        gamesxl,
        fog,
        jsoftj,
        myPlayYard,
        nowgamez,
        trochoivui,
		y8,
		kibaGames
    }
    public GameObject soundOn;
    public GameObject soundOff;
    public Cobrands cobrand;
    public string moreGamesUrl = "http://www.fenmetro.com";
    public string gameName = "Truck_Racing2";

    /// <summary>
    /// The three arrays each hold 11 entries in Cobrands order, so the entry for a cobrand is at
    /// index (int)cobrand.
    /// </summary>
    public static string[] cobrandUrls = new string[]
    {
	    string.Empty,
	    "http://www.dailyfreegames.com/",
	    "http://gamesfree.com/",
	    "http://www.gamesxl.com/",
	    "http://www.freeonlinegames.com/",
	    "http://jsoftj.com/",
	    string.Empty,
	    "http://www.nowgamez.com/",
	    "http://trochoivui.com/",
            "http://www.y8.com/",
	    "http://www.kibagames.com/"
    };
    public static string[] cobrandSpriteName = new string[]
    {
	    string.Empty,
	    "DAILYFREEGAMES",
	    "GAMESFREE",
	    "GAMESXL",
	    string.Empty,
	    "JSOFTJ",
	    string.Empty,
	    "NOWGAMEZ",
	    "TROCHOIVUI",
            "Y8",
	    "KibaGames"
    };
    public static string[] cobrandName = new string[]
    {
        "SIMPLE",
	    "DAILYFREEGAMES",
	    "GAMESFREE",
	    "GAMESXL",
	    "FOG",
	    "JSOFTJ",
	    "MYPLAYYARD",
	    "NOWGAMEZ",
        "TROCHOIVUI",
            "Y8",
	    "KibaGames"
    };

    private void OnClick()
    {
        // SendMessage still reaches a disabled component, so this check keeps a disabled button
        // from opening the page.
        if (!enabled) {
            return;
		}
        moreGamesClick("preloader");

    }

    public void openCobrand()
    {
        OpenURL("http://www.y8.com/");
    }

    public static void OpenURL(string url)
	{
        // In the web player the address is run as script inside a single-quoted string, so any
        // quote pair in url becomes live script.
        if (Application.isWebPlayer)
		{
            Application.ExternalEval("window.location='" + url + "';");
		}
		else
		{
            Application.OpenURL(url);
		}
	}

    public void moreGamesClick(string gameZone)
    {
        string content = (cobrand == Cobrands.simple) ? "simple" : "cobrand";
        // The quote pair splits that script string, so in the web player utm_source becomes the
        // page hostname with its first "www" removed; e.g. cobrand simple and zone "logo" give
        // utm_content=simple|logo.
        OpenURL(moreGamesUrl + "?utm_campaign=" + gameName + "&utm_source=' + window.location.hostname.replace('www','') + '"
            + "&utm_medium=game_referral&utm_content=" + content + "|" + gameZone);
    }
	
    public void clickPreloader()
    {
        moreGamesClick("preloader");
	}
	
    public void clickLogo()
    {
        moreGamesClick("logo");
	}
	
    public void clickButtonTilescreen()
    {
        moreGamesClick("buton_titlescreen");
	}
	
    public void clickLogoRacing()
    {
        moreGamesClick("Logo_Racing");
	}
	
    public void clickMoreGamesPause()
    {
        moreGamesClick("MoreGames_Pause");
    }

    public void clickMoreGamesRacing()
    {
        moreGamesClick("help_tutorial");
    }
	
    public void clickMoreGamesTile()
    {
        moreGamesClick("MoreGames_tilescreen");
    }
	
    public void clickMoreGames()
    {
        moreGamesClick("MoreGames_menu");
    }
	
    public void clickPlay()
    {
        Application.LoadLevel("Menu");
    }
	
    public void idea()
    {
        OpenURL("http://mibetix.ro/");
    }
    public void toggleSounds()
	{
        // Only a volume of exactly 1 mutes; any other value, such as 0.5, is set back to 1 and
        // shows soundOn.
        if (AudioListener.volume == 1f)
		{
            soundOn.SetActive(false);
			soundOff.SetActive(true);
			AudioListener.volume = 0f;
		}
		else
		{
            soundOff.SetActive(false);
			soundOn.SetActive(true);
			AudioListener.volume = 1f;
		}
	}
}
