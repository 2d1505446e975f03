/*
 * Serializable achievement data. Clear pairs an ARCHIVEMENT id with its name and a level reached.
 * ArchiveData gives an id a title, a description and value/reward Condition pairs. ArchiveCounter
 * holds plain integer tallies.
 */
using UnityEngine;
using System;

namespace Lordetra.Archivement
{
    [Serializable]
    class Clear
    {
        public string name;
        public Archivement.ARCHIVEMENT id;
        public int currentLevel;

        public Clear(Archivement.ARCHIVEMENT id)
        {
            // The name is taken from the enum member's ToString, so it always matches the id set
            // on the next line.
            this.name = id.ToString();
            this.id = id;
            // Every achievement starts at level 0 when first created from an id.
            this.currentLevel = 0;
        }
    }

    [Serializable]
    public class Condition
    {
        public int value;
        public int reward;

        public Condition(int value, int reward)
        {
            this.value = value;
            this.reward = reward;
        }
    }

    [Serializable]
    public class ArchiveData
    {
        public string title;
        public Archivement.ARCHIVEMENT id;
        public string description;
        public Condition[] conditions;

        public ArchiveData(Archivement.ARCHIVEMENT id, bool isHidden, string title, string description, params Condition[] conditions)
        {
            this.id = id;
            this.title = title;
            this.description = description;
            // The params array is stored as given; a call with no conditions stores an empty
            // array, not null.
            this.conditions = conditions;
        }
    }

    [Serializable]
    public class ArchiveCounter
    {
        /// <summary>
        /// Each tally starts at zero, the int default, since no constructor sets them.
        /// </summary>
        public int ninetyNine, randomClear, fail, clearWakgood, clearMinsu, hiddenVga, fullCombo, repeat, slowSpeed, fastSpeed;
    }
}
