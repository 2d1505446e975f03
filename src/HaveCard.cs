[System.Serializable]
public class HaveCard {
    public CARD id;
    public int level;
    public string name;
}
