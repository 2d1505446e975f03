// Stand-in for Unity's UI and TextMesh Pro, not those packages: only the members the project calls.
// Setting a text writes it to the console with its GameObject's name: that is this stand-in's screen.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Toggle : MonoBehaviour { }
}

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        string value;
        public Color color;

        public string text
        {
            get => value;
            set
            {
                this.value = value;
                Console.WriteLine("[" + name + "] " + value);
            }
        }
    }
}

// Imported by NUMSIGN.cs and UserRecord.cs, which call nothing of them; SharpDX is not served here.
// A namespace is seen from another assembly only through a type in it.
namespace UnityEngine.EventSystems { class Empty { } }
namespace SharpDX.XAudio2 { class Empty { } }
