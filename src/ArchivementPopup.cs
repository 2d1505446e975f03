/*
 * Shows achievement popups one after another, surviving scene loads. ShowPopup turns an
 * ArchiveData and a level into a queued bundle of icon, frame, title and formatted description,
 * and starts the IEUpdate coroutine when none is running. The coroutine shows each bundle, plays
 * the animation and waits for it to end before taking the next, then hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ArchivementPopup : Singleton<ArchivementPopup>
{
    [SerializeField] GameObject panel = null;
    [SerializeField] Animation anim = null;

    [Header("Content")]
    [SerializeField] Image iconImage = null;
    [SerializeField] Image frameImage = null;
    [SerializeField] TMP_Text titleText = null;
    [SerializeField] TMP_Text descriptionText = null;
    
    [Header("Resource")]
    [SerializeField] Sprite[] frames = null;
    [SerializeField] Sprite[] icons = null;

    Coroutine coUpdate;

    public bool IsShowing { get; private set; }

    void Start()
    {
        // Keeps the object and its running coroutine alive across scene loads.
        DontDestroyOnLoad(gameObject);
        panel.SetActive(false);
    }

    private struct ShowBundle
    {
        public Sprite icon;
        public Sprite frame;
        public string title;
        public string description;

        public ShowBundle(Sprite icon, Sprite frame, string title, string description)
        {
            this.icon = icon;
            this.frame = frame;
            this.title = title;
            this.description = description;
        }
    }

    Queue<ShowBundle> bundles = new Queue<ShowBundle>();

    public void ShowPopup(Lordetra.Archivement.ArchiveData data, int level)
    {
        // Aligns levels to the end of frames: with three frames, a three-level achievement uses
        // frames 0 to 2 and a one-level one uses frame 2.
        var frameIndex = frames.Length - data.conditions.Length + level;
        // The icon is the achievement's own, by its id.
        bundles.Enqueue(new ShowBundle(icons[(int)data.id], frames[frameIndex], data.title, string.Format(data.description, data.conditions[level].value)));

        // A popup queued while another plays is picked up by the running loop.
        if (coUpdate == null)
        {
            Debug.Log("Start Popup");
            coUpdate = StartCoroutine(IEUpdate());
        }
    }

    IEnumerator IEUpdate()
    {
        panel.SetActive(true);
        while (bundles.Count > 0)
        {
            var bundle = bundles.Dequeue();
            iconImage.sprite = bundle.icon;
            frameImage.sprite = bundle.frame;
            titleText.text = bundle.title;
            descriptionText.text = bundle.description;

            anim.Play();
            IsShowing = true;

            // Checked once per frame until the animation stops.
            while (anim.isPlaying)
            {
                yield return null;
            }

            IsShowing = false;
        }

        panel.SetActive(false);
        // Cleared last so the next ShowPopup starts a fresh coroutine.
        coUpdate = null;
    }
}
