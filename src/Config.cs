using System.Collections;

/// <summary>
/// Build constants, and the settings tables read from Resources on first use.
/// </summary>
public static class Config
{
    public static readonly bool LOGGING = true;
    public static readonly bool PRODUCTION_VERSION = false;
    public static readonly string APP_NAME = "colossal";
    public static readonly string APP_DISPLAY_NAME = "Colossal Slots";
    public static readonly string ENTRANCE_SCENE = "Entrance";

    private static Hashtable _table;
    private static Hashtable _resourcesConf;

    /// <summary>
    /// Configs/config: culture, full_res, has_quit_dialog, server_url.
    /// </summary>
    public static Hashtable Table
    {
        get
        {
            if (_table == null)
            {
                _table = ConfigLoader.LoadFromResource("Configs/config");
            }
            return _table;
        }
    }

    /// <summary>
    /// Configs/resources_conf: the paths of the prefabs the game opens by role.
    /// </summary>
    public static Hashtable ResourcesConf
    {
        get
        {
            if (_resourcesConf == null)
            {
                _resourcesConf = ConfigLoader.LoadFromResource("Configs/resources_conf");
            }
            return _resourcesConf;
        }
    }
}
