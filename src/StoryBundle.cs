using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class StoryData
{
    public List<HaveCard> haveCards = new List<HaveCard>();
    public int maxHp = 100;
    public int hp = 100;
}

[CreateAssetMenu(fileName = "Story")]
public class StoryBundle : SaveBundle<StoryData>
{
}
