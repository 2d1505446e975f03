/*
 * Declares two contracts: one takes save and load callbacks, one exposes a rect with an edit
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IBundle
{
    void RegestedEvent(System.Action save, System.Action load);
}

public interface IEditIndex
{
    RectTransform rect { get; set; }
    int editIndex { get; set; }
}
