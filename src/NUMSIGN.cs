/*
 * Declares NUMSIGN with three members, Plus, Equal and Minus, numbered 0 to 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum NUMSIGN
{
    Plus, Equal, Minus
}
