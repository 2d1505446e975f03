using UnityEngine;
using TMPro;

public class SystemPopup : Singleton<SystemPopup>
{
    [SerializeField] GameObject panel = null;
    [SerializeField] TMP_Text messageText = null;

    void Start()
    {
        panel.SetActive(false);
    }

    public void Show(string message)
    {
        panel.SetActive(true);
        messageText.text = message;
    }
}
