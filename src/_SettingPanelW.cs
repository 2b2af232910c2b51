/*
 * Settings panel widget that hides the houseadnew object and its bottom object while open and
 * shows them again on close. Its open state is stored as 1 or 0 under PlayerPrefs
 * "popSettingPanel_W", reset to 0 in Awake. When no houseadnew is found, setOpen and setClose only
 * write that flag.
 */
using UnityEngine;

public class _SettingPanelW : eeGames.Widget.Widget
{
    houseadnew housead;

    protected override void Awake()
    {
        PlayerPrefs.SetInt("popSettingPanel_W", 0);
        // Looked up once; it stays null if no active instance exists at Awake.
        housead = FindObjectOfType<houseadnew>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        DestroyWidget();
    }

    public void onClose()
    {
        if (eeGames.Widget.WidgetManager.Instance.nowStackSize >= 1)
        {
            eeGames.Widget.WidgetManager.Instance.HideLastOne(true);
        }
    }
    
    public void setOpen()
    {
        if (housead)
        {
            housead.gameObject.SetActive(false);
            // bottom is checked separately because it may be unset even when housead exists.
            if (housead.bottom)
            {
                housead.bottom.SetActive(false);
            }
        }
        PlayerPrefs.SetInt("popSettingPanel_W", 1);
    }

    public void setClose()
    {
        if (housead)
        {
            housead.gameObject.SetActive(true);
            if (housead.bottom)
            {
                housead.bottom.SetActive(true);
            }
        }
        PlayerPrefs.SetInt("popSettingPanel_W", 0);
    }
}
