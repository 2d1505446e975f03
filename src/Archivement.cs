using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Archivement : IBundle
{
    #region Inspector
    [SerializeField]
    private List<Lordetra.Archivement.Clear> clearList;

    [SerializeField]
    private Lordetra.Archivement.ArchiveCounter counter = null;
    #endregion

    public int stone;
    private Action onSave;
    private Action onLoad;
    private Func<Lordetra.Archivement.ARCHIVEMENT, Lordetra.Archivement.ArchiveData> getData;

    public void OnCheck(Lordetra.Archivement.ARCHIVEMENT id, bool isShowPopup = true)
    {
    }

    public void OnResetCounter(Lordetra.Archivement.ARCHIVEMENT id)
    {
    }

    public bool OnRecordForce(Lordetra.Archivement.ARCHIVEMENT id, bool isShowPopup = true)
    {
        return false;
    }

    bool OnRecordForce(Lordetra.Archivement.ArchiveData data, Lordetra.Archivement.Clear clear, bool isShowPopup = true)
    {
        return false;
    }

    public bool IsClearAll(Lordetra.Archivement.ARCHIVEMENT id)
    {
        var data = getData(id);
        // First throws if there is no Clear for id, which is why Init adds one for every id.
        var clear = clearList.Where(clear => clear.id == id).First();
        return IsClearAll(data, clear);
    }

    private bool IsClearAll(Lordetra.Archivement.ArchiveData data, Lordetra.Archivement.Clear clear)
    {
        // Cleared once currentLevel has passed every condition; a data with three conditions needs
        // level 3.
        return data.conditions.Length <= clear.currentLevel;
    }

    /// <summary>
    /// getData has to be set before IsClearAll is called. clearList may arrive null from a save
    /// that never had it.
    /// </summary>
    public void Init(Func<Lordetra.Archivement.ARCHIVEMENT, Lordetra.Archivement.ArchiveData> getData)
    {
        this.getData = getData;
        if (clearList == null)
        {
            clearList = new List<Lordetra.Archivement.Clear>();
        }

        // enum 추가시 바로 추가됨 그러나 조건에 해당하는 data를 추가해야함
        for (var id = Lordetra.Archivement.ARCHIVEMENT.WJPlayer; id <= Lordetra.Archivement.ARCHIVEMENT.AreYouThere; ++id)
        {
            if (clearList.Where(clear => clear.id == id).Count() == 0)
            {
                clearList.Add(new Lordetra.Archivement.Clear(id));
            }
        }
    }

    void IBundle.RegestedEvent(Action save, Action load)
    {
        onSave = save;
        onLoad = load;
    }
}
