namespace CommonData
{
    // 主Tab 字段类型 
    public enum MAIN_TAB : byte
    {
        /// <summary>
        /// Tab values are single bits (1, 2, 4, 8), so several fit in one byte; home is zero.
        /// </summary>
        MAIN_HOME = 0x00,
        MAIN_BATTARY_SAVER = 0x01,          // 省电专家
        MAIN_BATTARY_LIFE = 0x02,           // 续航测试
        MAIN_BATTARY_Maintenance = 0x04,    // 电池保养
        MAIN_BATTARY_SYSINFO = 0x08,        // 系统信息
    };

    // 快捷设置类型
    enum QuickTypeFlag
    {
        /// <summary>
        /// Flags are multiples of ten, from 10 to 60, stored as uint in QuickStartInfo.
        /// </summary>
        QuickStart_AirplaneMode = 0x0A,    // 飞行模式
        QuickStart_BatterySaver = 0x14,    // 省电模式
        QuickStart_Wifi = 0x1E,                // WIFI
        QuickStart_Bluetooth = 0x28,      // BlueTooth
        QuickStart_Cellular = 0x32,       // 运营商网络
        QuickStart_Flash = 0x3C,         //手电筒
        QuickStart_None = 0x00          // 无快捷设置
    };
}
