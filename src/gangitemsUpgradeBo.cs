/// <summary>
/// BO class for tab UserWeapons_TABLE,its get ans setter methods.
/// </summary>
public class gangitemsUpgradeBo
{

    #region gangitemsUpgradeBo - Properites
    #region ##### -- <<gangitemsUpgradeBo_TABLE>> - ##### .

    	/// <summary>
    	/// Plain backing fields for one upgrade record. The properties below store and return them
    	/// with no checks, so zero or negative ids and levels are kept as given.
    	/// </summary>
    	private long _id;
    	private long _gangId;
    	private int _Itemid;
    	private int _attribute_id;
        private int _levelupgrade;
    #endregion #####">gangitemsUpgradeBo_Table  <<REGION>> ##### .

    #region PROPERTIES Setters and Getters
    public long id
    {
        get
        {
            return _id;
        }

        set
        {
            _id = value;
        }
    }
    /// <summary>
    /// gangId is a long, the same type as gangBO.GangId, though nothing here links the two.
    /// </summary>
    public long gangId
    {
        get
        {
            return _gangId;
        }

        set
        {
            _gangId = value;
        }
    }
    public int Itemid
    {
        get
        {
            return _Itemid;
        }

        set
        {
            _Itemid = value;
        }
    }
    public int attribute_id
    {
        get
        {
            return _attribute_id;
        }

        set
        {
            _attribute_id = value;
        }
    }
    /// <summary>
    /// Stores any int, including values below zero, and nothing here relates it to Itemid or
    /// attribute_id.
    /// </summary>
    public int levelupgrade
    {
        get
        {
            return _levelupgrade;
        }

        set
        {
            _levelupgrade = value;
        }
    }
    #endregion //### -- Property Setters and Getters.
    #endregion //gangitemsUpgradeBo - Properites.
}
