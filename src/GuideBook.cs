/*
 * Shows guide text in a help panel. click maps the pressed button's GameObject name to one of the
 * inspector-filled topic fields, hides the topic list and shows the display panel with that text.
 * Update makes Escape step back: from the text to the topic list, from the list to an empty
 * guidebook panel, then out of the guidebook.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideBook : MonoBehaviour
{
    /// <summary>
    /// Topic texts are edited in the inspector as multi-line areas, and each is shown by exactly
    /// one button name in click.
    /// </summary>
    [TextArea(2,8)]
    public string Computer;
    [TextArea(2, 8)]
    public string SlowInternet;
    [TextArea(2, 8)]
    public string BecomingSlow;
    [TextArea(2, 8)]
    public string HardDrive;
    [TextArea(2, 8)]
    public string FanNotWorking;
    [TextArea(2, 8)]
    public string SystemAutoRestart;
    [TextArea(2, 8)]
    public string Wanted_UnwantedApplication;
    [TextArea(2, 8)]
    public string CommandList;
    /// <summary>
    /// ContentPanel is the topic list and DisplayAreaPanel shows the chosen text through
    /// _UpdaterText; click and Update switch these two as a pair.
    /// </summary>
    public GameObject DisplayAreaPanel;
    public GameObject ContentPanel;
    public GameObject GuidbookPanel;
    public Text _UpdaterText;

    /// <summary>
    /// Takes the clicked object. Names are compared exactly and case-sensitively, so a name
    /// matching no branch changes nothing. All the names differ, so at most one branch runs even
    /// though each test is a separate if.
    /// </summary>
    public void click(GameObject other)
    {

        if (other.gameObject.name=="Computerbtn")
        {
            ContentPanel.SetActive(false);
            DisplayAreaPanel.SetActive(true);
            _UpdaterText.text = Computer;
            
        }
        if(other.gameObject.name=="SlowInternetbtn")
        {
            ContentPanel.SetActive(false);
            DisplayAreaPanel.SetActive(true);
            _UpdaterText.text = SlowInternet;
            
        }
        if(other.gameObject.name=="pcbecomingslowbtn")
        {
            ContentPanel.SetActive(false);
            DisplayAreaPanel.SetActive(true);
            _UpdaterText.text = BecomingSlow;
        }
        if (other.gameObject.name == "NoisyHardDriveBtn")
        {
            ContentPanel.SetActive(false);
            DisplayAreaPanel.SetActive(true);
            _UpdaterText.text = HardDrive;
        }
        if (other.gameObject.name == "Fannotworkingbtn")
        {
            ContentPanel.SetActive(false);
            DisplayAreaPanel.SetActive(true);
            _UpdaterText.text = FanNotWorking;
        }
        if (other.gameObject.name == "SystemAutomatically")
        {
            ContentPanel.SetActive(false);
            DisplayAreaPanel.SetActive(true);
            _UpdaterText.text = SystemAutoRestart;
        }
        if (other.gameObject.name == "Wanted_UnwantedApplication")
        {
            ContentPanel.SetActive(false);
            DisplayAreaPanel.SetActive(true);
            _UpdaterText.text = Wanted_UnwantedApplication;
        }
        if (other.gameObject.name == "CommandList")
        {
            ContentPanel.SetActive(false);
            DisplayAreaPanel.SetActive(true);
            _UpdaterText.text = CommandList;
        }
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // The branches are tested in order. With the list shown and the text hidden, the list
            // is hidden. With the text shown and the list hidden, the view swaps back to the list.
            // With both hidden and the guidebook open, the guidebook closes. If both panels are
            // active, no branch runs.
            if (ContentPanel.activeInHierarchy&&!DisplayAreaPanel.activeInHierarchy)
            {
                ContentPanel.SetActive(false);
            }
            else if(DisplayAreaPanel.activeInHierarchy&&!ContentPanel.activeInHierarchy)
            {
                ContentPanel.SetActive(true);
                DisplayAreaPanel.SetActive(false);
                
            }
            else if(GuidbookPanel.activeInHierarchy&&!DisplayAreaPanel.activeInHierarchy)
            {
                GuidbookPanel.SetActive(false);
            }
        }
    }
}
