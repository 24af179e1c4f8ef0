/*
 * Drives an immediate-mode main menu and level picker from OnGUI. It switches between a title
 * screen, a mission panel and a quit dialog through the static chkLiveMenu flag and the isQuit
 * field. Update handles Escape: it either closes the panel (clearing typed text and stopping
 * coroutines) or opens the quit dialog. Mission descriptions appear one character at a time from
 * three typing coroutines, each guarded by a static flag that is cleared when it starts and reset
 * when the panel closes. Sound, unlock state and best score are read from PlayerPrefs on every GUI
 * pass.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class levelselection : MonoBehaviour
{
    public Texture backgroundtex;
    public Texture level1selection;
    public Texture level2selectionlocked;
    public Texture level2selectionunlocked;
    public Texture level3selectionlocked;
    public Texture level3selectionunlocked;
    public Texture cash;
    public Texture bulletLine;
    public Texture title;
    public Texture quitDialog;
    public GUISkin Skin;
    public GameObject cam1;
    public GameObject cam2;
    public GameObject cam3;
    /// <summary>
    /// True while the mission panel replaces the title screen. Being static, it is shared by every
    /// instance and keeps its value across scene loads in one run.
    /// </summary>
    [NonSerialized]
    public static bool chkLiveMenu;
    public bool isQuit;
    public AudioClip clickSound;
    public GameObject texttype;
    public GameObject textpoint1;
    public GameObject textpoint2;
    public GameObject textpoint3;
    public Texture level1view;
    public Texture level2view;
    public Texture level3view;
    /// <summary>
    /// Only one of chklevel1View, chklevel2View and chklevel3View is set true by each selection
    /// button, and that choice picks which preview is drawn and which scene the start button loads.
    /// </summary>
    [NonSerialized]
    public static bool chklevel2View;
    [NonSerialized]
    public static bool chklevel3View;
    /// <summary>
    /// Seconds between typed characters; at 0.05 the 12-character title STREET FIGHT takes 0.6 s to
    /// finish.
    /// </summary>
    public float letterPause = 0.05f;
    public string message;
    public string message2;
    public string messagemission2;
    public string messagemission2points;
    public string messagemission3;
    public string messagemission3points;
    public string text;
    public string textMission1;
    public string text2;
    public string textMission2;
    public string text3;
    public string textMission3;
    /// <summary>
    /// Must be true for Escape to open the quit dialog. It is cleared when Escape closes the
    /// mission panel and set again whenever OnGUI draws the title screen.
    /// </summary>
    private bool chkEscape = true;
    [NonSerialized]
    private static int sharing;
    private bool chktextfrsttime = true;
    /// <summary>
    /// Controls whether the start button is drawn. The locked level buttons clear it, so a locked
    /// mission can be previewed but not started.
    /// </summary>
    [NonSerialized]
    public static bool chkMissionStart = true;
    [NonSerialized]
    public static bool chklevel1View = true;
    /// <summary>
    /// chktext, chktext2 and chktext3 are one-shot guards for the three typing coroutines. Each is
    /// cleared as its coroutine starts and set again when the panel closes, so text is typed once
    /// per opening rather than on every frame.
    /// </summary>
    [NonSerialized]
    public static bool chktext = true;
    [NonSerialized]
    public static bool chktext2 = true;
    [NonSerialized]
    public static bool chktext3 = true;

    /// <summary>
    /// Runs once per scene load: writes five PlayerPrefs integers (the first to 1, the others to
    /// 0), re-arms the panel flags, normalises SoundOn and fills the source strings the typing
    /// coroutines read.
    /// </summary>
    public virtual void Start()
    {
        PlayerPrefs.SetInt("admobbanner", 1);
        PlayerPrefs.SetInt("admobinterstial", 0);
        PlayerPrefs.SetInt("heyzap", 0);
        PlayerPrefs.SetInt("chartboost", 0);
        PlayerPrefs.SetInt("leadbolt", 0);
        // chktext2 and chktext3 are re-armed here only when chkfortext is 1; otherwise they keep
        // their static values from earlier in the run.
        if (PlayerPrefs.GetInt("chkfortext") == 1)
        {
            chktext2 = true;
            chktext3 = true;
        }
        chktext = true;
        chklevel1View = true;
        chkEscape = true;
        // Any SoundOn value other than False, including an unset key, is stored as True. Later
        // checks therefore only compare against these two strings.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
        message = " - 3 Waves\n - 15 Terrorists\n - Limited Ammunition ";
        // The typed outputs start empty because the coroutines append to them character by
        // character.
        text = string.Empty;
        message2 = "STREET FIGHT";
        textMission1 = string.Empty;
        messagemission2 = "SNIPPER SHOOTING";
        text2 = string.Empty;
        messagemission2points = " - 3 Waves\n - 14 Terrorists\n - Unlimited Bullets ";
        textMission2 = string.Empty;
        messagemission3 = "ROOFTOP COMBAT";
        text3 = string.Empty;
        messagemission3points = " - 4 Waves\n - 25 Terrorists\n - Unlimited Bullets ";
        textMission3 = string.Empty;
    }

    /// <summary>
    /// Runs before OnGUI each frame, so Escape handling here decides which screen OnGUI draws in
    /// the same frame.
    /// </summary>
    public virtual void Update()
    {
        if (PlayerPrefs.GetInt("sharebtn") == 1 && Input.GetKeyDown(KeyCode.Escape))
            isQuit = false;
        if (Input.GetKeyDown(KeyCode.Escape) && sharing == 1)
        {
            PlayerPrefs.SetInt("sharebtn", 0);
            sharing = 0;
        }
        if (!chkLiveMenu && Input.GetKeyDown(KeyCode.Escape) && (sharing == 0 && chkEscape))
            isQuit = true;
        // Escape on the mission panel returns to the title screen. It empties every typed and
        // source string and stops all coroutines so no typing keeps appending. The mission button
        // refills the source strings before the panel is typed again.
        if (chkLiveMenu && Input.GetKeyDown(KeyCode.Escape))
        {
            chkLiveMenu = false;
            chkEscape = false;
            chktext = true;
            chktext2 = true;
            chktext3 = true;
            text = string.Empty;
            text2 = string.Empty;
            text3 = string.Empty;
            textMission1 = string.Empty;
            textMission2 = string.Empty;
            textMission3 = string.Empty;
            message = string.Empty;
            message2 = string.Empty;
            messagemission2 = string.Empty;
            messagemission2points = string.Empty;
            messagemission3 = string.Empty;
            messagemission3points = string.Empty;
            this.StopAllCoroutines();
        }
        // Starts mission 1 typing once the panel is open and its guard is set. Clearing chktext
        // keeps it to one coroutine per opening, even though OnGUI may also try to start it.
        if (!chktext || !chkLiveMenu)
            return;
        this.StartCoroutine(this.TypeTextMission1());
        chktext = false;
    }

    /// <summary>
    /// IMGUI calls this several times per frame, once per event. A button returns true only in the
    /// pass that handles its click, so each state change below happens once per click.
    /// </summary>
    public virtual void OnGUI()
    {
        GUI.skin = Skin;
        if (!chkLiveMenu && !isQuit)
        {
            chkEscape = true;
            // The title is centred horizontally: at 65% width its left edge sits (1 − 0.65) / 2 =
            // 17.5% in, so x = 175 on a 1000-pixel-wide screen.
            GUI.DrawTexture(new Rect((Screen.width - Screen.width * 0.65f) / 2f, Screen.height * 0.001f, Screen.width * 0.65f, Screen.height * 0.37f), title);
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.25f, Screen.width * 0.29f, Screen.height * 0.21f), string.Empty, Skin.customStyles[12]))
            {
                // Restores the source strings that closing the panel emptied, before the mission 1
                // coroutine reads them.
                message = " - 3 Waves\n - 15 Terrorists\n - Limited Ammunition ";
                message2 = "STREET FIGHT";
                messagemission2 = "SNIPPER SHOOTING";
                messagemission2points = " - 3 Waves\n - 14 Terrorists\n - Unlimited Bullets ";
                messagemission3 = "ROOFTOP COMBAT";
                messagemission3points = " - 4 Waves\n - 25 Terrorists\n - Unlimited Bullets ";
                chkLiveMenu = true;
                chkMissionStart = true;
                if (chktext)
                { StartCoroutine(TypeTextMission1()); chktext = false; }
                if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
            }
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.472f, Screen.width * 0.29f, Screen.height * 0.18f), string.Empty, Skin.customStyles[14]))
            {
                Application.OpenURL("https://play.google.com/store/apps/developer?id=TorraBex");
                if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
            }
            // The sound toggle occupies one position, using style 17 while sound is on and 13
            // while it is off. A click saves the opposite value at once.
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.5f, Screen.width * 0.11f, Screen.height * 0.2f), string.Empty, Skin.customStyles[17]))
                {
                    PlayerPrefs.SetString("SoundOn", "False");
                    PlayerPrefs.Save();
                }
            }
            else if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.5f, Screen.width * 0.11f, Screen.height * 0.2f), string.Empty, Skin.customStyles[13]))
            {
                // This click sound plays without a SoundOn check because this branch is the one
                // switching sound on.
                GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
                PlayerPrefs.SetString("SoundOn", "True");
                PlayerPrefs.Save();
            }
        }
        if (chkLiveMenu)
        {
            if (chklevel1View)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.33f, Screen.height * 0.11f, Screen.width * 0.65f, Screen.height * 0.8f), level1view);
                GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.2f, Screen.width * 0.8f, Screen.height * 0.8f), textMission1, Skin.customStyles[26]);
                GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.5f), text, Skin.customStyles[27]);
            }
            if (chklevel2View)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.33f, Screen.height * 0.11f, Screen.width * 0.65f, Screen.height * 0.8f), level2view);
                // Mission 2 typing starts the first time its preview is drawn after the panel
                // opens; mission 3 below works the same way.
                if (chktext2)
                { StartCoroutine(TypeTextMission2()); chktext2 = false; }
                GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.2f, Screen.width * 0.8f, Screen.height * 0.8f), textMission2, Skin.customStyles[26]);
                GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.5f), text2, Skin.customStyles[27]);
            }
            if (chklevel3View)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.33f, Screen.height * 0.11f, Screen.width * 0.65f, Screen.height * 0.8f), level3view);
                if (chktext3)
                { StartCoroutine(TypeTextMission3()); chktext3 = false; }
                GUI.Label(new Rect(Screen.width * 0.46f, Screen.height * 0.2f, Screen.width * 0.8f, Screen.height * 0.8f), textMission3, Skin.customStyles[26]);
                GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.5f), text3, Skin.customStyles[27]);
            }
            // Drawn after the previews, and in IMGUI later draws appear on top, so this
            // full-screen texture covers the previews wherever it is opaque.
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), backgroundtex);
            if (GUI.Button(new Rect(Screen.width * 0.0325f, Screen.height * 0.1f, Screen.width * 0.325f, Screen.height * 0.275f), level1selection, Skin.customStyles[5]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
                chkMissionStart = true;
                chklevel3View = false;
                chklevel2View = false;
                chklevel1View = true;
            }
            // A level button shows its unlocked texture only when its unlock key is exactly 1. The
            // locked version still selects the preview but clears chkMissionStart, which hides the
            // start button.
            if (PlayerPrefs.GetInt("level2unlock") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.0325f, Screen.height * 0.355f, Screen.width * 0.325f, Screen.height * 0.275f), level2selectionunlocked, Skin.customStyles[5]))
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
                    chkMissionStart = true;
                    chklevel2View = true;
                    chklevel1View = false;
                    chklevel3View = false;
                    GUI.DrawTexture(new Rect(Screen.width * 0.445f, Screen.height * 0.5f, Screen.width * 0.5f, Screen.height * 0.5f), level2view);
                }
            }
            else if (GUI.Button(new Rect(Screen.width * 0.0325f, Screen.height * 0.355f, Screen.width * 0.325f, Screen.height * 0.275f), level2selectionlocked, Skin.customStyles[5]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
                GUI.DrawTexture(new Rect(Screen.width * 0.445f, Screen.height * 0.5f, Screen.width * 0.5f, Screen.height * 0.5f), level2view);
                chkMissionStart = false;
                chklevel2View = true;
                chklevel1View = false;
                chklevel3View = false;
            }
            if (PlayerPrefs.GetInt("level3unlock") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.0325f, Screen.height * 0.615f, Screen.width * 0.325f, Screen.height * 0.275f), level3selectionunlocked, Skin.customStyles[5]))
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
                    chkMissionStart = true;
                    chklevel2View = false;
                    chklevel1View = false;
                    chklevel3View = true;
                }
            }
            else if (GUI.Button(new Rect(Screen.width * 0.0325f, Screen.height * 0.615f, Screen.width * 0.325f, Screen.height * 0.275f), level3selectionlocked, Skin.customStyles[5]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
                chkMissionStart = false;
                chklevel2View = false;
                chklevel1View = false;
                chklevel3View = true;
            }
            // Performs the same reset as Escape in Update and also plays the click sound. Both
            // width and height scale with screen height, so the button keeps its aspect ratio.
            if (GUI.Button(new Rect(Screen.width * 0.0325f, Screen.height * 0.86f, Screen.height * 0.215f, Screen.height * 0.1f), string.Empty, Skin.customStyles[10]))
            {
                chkLiveMenu = false;
                chktext = true;
                chktext2 = true;
                chktext3 = true;
                text = string.Empty;
                text2 = string.Empty;
                text3 = string.Empty;
                textMission1 = string.Empty;
                textMission2 = string.Empty;
                textMission3 = string.Empty;
                message = string.Empty;
                message2 = string.Empty;
                messagemission2 = string.Empty;
                messagemission2points = string.Empty;
                messagemission3 = string.Empty;
                messagemission3points = string.Empty;
                this.StopAllCoroutines();
                if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
            }
            // Because the && short-circuits, the start button does not exist at all while
            // chkMissionStart is false.
            if (chkMissionStart && GUI.Button(new Rect(Screen.width * 0.71f, Screen.height * 0.81f, Screen.height * 0.42f, Screen.height * 0.15f), string.Empty, Skin.customStyles[11]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
                PlayerPrefs.SetInt("admobbanner", 0);
                PlayerPrefs.SetInt("admobinterstial", 0);
                // Mission 1 loads scene 1; mission 2 loads scene 2 only if level2unlock is 1. Load
                // then starts the device activity indicator.
                if (chklevel1View)
                    Application.LoadLevel(1);
                if (chklevel2View && PlayerPrefs.GetInt("level2unlock") == 1)
                    Application.LoadLevel(2);
                StartCoroutine(Load());
            }
            GUI.DrawTexture(new Rect(Screen.width * 0.03f, Screen.height * 0.072f, Screen.width * 0.95f, Screen.height * 0.03f), bulletLine);
            GUI.DrawTexture(new Rect(Screen.width * 0.445f, Screen.height * 0, Screen.width * 0.14f, Screen.height * 0.105f), cash);
            // Concatenating onto an empty string turns the integer into label text; an unset
            // bestScore reads as 0.
            GUI.Label(new Rect(Screen.height * 0.9f, Screen.height * 0.0245f, Screen.height * 0.3f, Screen.height * 0.3f), string.Empty + PlayerPrefs.GetInt("bestScore"), Skin.customStyles[5]);
        }
        // The quit dialog is drawn last so it sits over whichever screen is showing. It is centred
        // the same way as the title, at 70% by 60% of the screen.
        if (!isQuit)
            return;
        GUI.DrawTexture(new Rect((Screen.width - Screen.width * 0.7f) / 2f, (Screen.height - Screen.height * 0.6f) / 2f, Screen.width * 0.7f, Screen.height * 0.6f), quitDialog);
        // This button quits the application; the second button below only closes the dialog.
        if (GUI.Button(new Rect(Screen.width * 0.26f, Screen.height * 0.23f + Screen.height * 0.28f, Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, Skin.customStyles[15]))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
            Application.Quit();
        }
        if (!GUI.Button(new Rect(Screen.width * 0.27f + Screen.width * 0.35f, Screen.height * 0.23f + Screen.height * 0.28f, Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, Skin.customStyles[16]))
            return;
        if (PlayerPrefs.GetString("SoundOn") == "True" )
    GetComponent<AudioSource>().PlayOneShot(clickSound, 2f);
        isQuit = false;
    }

    /// <summary>
    /// Appends the title to textMission1 one character per letterPause, then the bullet list to
    /// text, so each label shows a growing string. ToCharArray works on a copy, so emptying message
    /// mid-run does not shorten the loop; only StopAllCoroutines ends it early.
    /// </summary>
    public virtual IEnumerator TypeTextMission1()
    {
        foreach (char ch in this.message2.ToCharArray())
        {
            this.textMission1 += ch;
            yield return new WaitForSeconds(this.letterPause);
        }
        foreach (char ch in this.message.ToCharArray())
        {
            this.text += ch;
            yield return new WaitForSeconds(this.letterPause);
        }
    }

    /// <summary>
    /// Same two-phase typing as mission 1, writing into textMission2 and text2.
    /// </summary>
    public virtual IEnumerator TypeTextMission2()
    {
        foreach (char ch in this.messagemission2.ToCharArray())
        {
            this.textMission2 += ch;
            yield return new WaitForSeconds(this.letterPause);
        }
        foreach (char ch in this.messagemission2points.ToCharArray())
        {
            this.text2 += ch;
            yield return new WaitForSeconds(this.letterPause);
        }
    }

    /// <summary>
    /// Same two-phase typing as mission 1, writing into textMission3 and text3.
    /// </summary>
    public virtual IEnumerator TypeTextMission3()
    {
        foreach (char ch in this.messagemission3.ToCharArray())
        {
            this.textMission3 += ch;
            yield return new WaitForSeconds(this.letterPause);
        }
        foreach (char ch in this.messagemission3points.ToCharArray())
        {
            this.text3 += ch;
            yield return new WaitForSeconds(this.letterPause);
        }
    }

    /// <summary>
    /// Shows the large Android activity indicator; the zero-second wait just yields once before the
    /// coroutine ends.
    /// </summary>
    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0.0f);
    }

    public virtual void Main()
    {
    }
}
