/// <summary>
/// 蓝图碎片.
/// </summary>
public class BlueprintPieces
{
    /// <summary>
    /// 蓝图碎片ID ***
    /// </summary>
    private int m_ID;

    /// <summary>
    /// Row identifier of this record; PiecesID and BlueprintId link one fragment to the blueprint
    /// it builds.
    /// </summary>
    public int ID
    {
        get { return this.m_ID; }
        set { this.m_ID = value; }
    }

    /// <summary>
    /// 碎片ID  ***
    /// </summary>
    private int m_PiecesID;

    public int PiecesID
    {
        get { return this.m_PiecesID; }
        set { this.m_PiecesID = value; }
    }

    /// <summary>
    /// 蓝图ID  ***
    /// </summary>
    private int m_BlueprintId;

    public int BlueprintId
    {
        get { return this.m_BlueprintId; }
        set { this.m_BlueprintId = value; }
    }
}
