/// <summary>
/// One booster the player can pick for the next wave.
/// </summary>
[System.Serializable]
public class Booster
{
    public string m_Name;

    public Booster(string name)
    {
        m_Name = name;
    }
}
