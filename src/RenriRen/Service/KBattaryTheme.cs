/*
 * Loads the tab images for a named theme and keeps themes in a dictionary keyed by name.
 * KBattaryTheme creates six empty BitmapImage objects and fills them from packaged resource
 * streams only when its name is "default"; ThemeHelper stores that one theme in InitTheme, and
 * GetCurrentTheme looks it up by the current name, which starts as "default". InitTheme has to run
 * before GetCurrentTheme, since until then the dictionary is empty and the lookup returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Media.Imaging;

namespace RenriRen
{
    public class KBattaryTheme
    {
        public string strThemeName;
        //主页
        public BitmapImage imageMainTab; 
        //省电
        public BitmapImage imageBattarySaverTab;
        //电池维护
        public BitmapImage imageBattaryMaintenanceTab;
        //系统信息
        public BitmapImage imageMainSystemInfoTab;
        //续航影院
        public BitmapImage imageBattaryLifeTab;
        //声音设置
        public BitmapImage imageBattarySettingTab;

        /// <summary>
        /// Any name other than "default", including the empty default argument, leaves all six
        /// images created but with no source set.
        /// </summary>
        public KBattaryTheme( string themeName = "" )
        {
            strThemeName = themeName;
            imageMainTab = new BitmapImage();
            imageBattarySaverTab = new BitmapImage();
            imageBattaryMaintenanceTab = new BitmapImage();
            imageMainSystemInfoTab = new BitmapImage();
            imageBattaryLifeTab = new BitmapImage();
            imageBattarySettingTab = new BitmapImage();

            if ( strThemeName.CompareTo( "default" ) == 0 )
            {
                this.InitDefautTheme();
            }
        }
        public void InitDefautTheme()
        {
            strThemeName = "default";
            // Application.GetResourceStream returns null when no resource matches the relative
            // URI, so each file name must match a packaged resource or reading .Stream throws a
            // NullReferenceException.
            imageMainTab.SetSource( Application.GetResourceStream(  new Uri( "theme_default_main_tab.jpg", UriKind.Relative ) ).Stream );
            imageBattarySaverTab.SetSource( Application.GetResourceStream( new Uri( "theme_default_battarysaver_tab.jpg", UriKind.Relative ) ).Stream );
            imageBattaryLifeTab.SetSource( Application.GetResourceStream( new Uri( "theme_default_battarylife_tab.jpg", UriKind.Relative ) ).Stream );
            imageBattaryMaintenanceTab.SetSource( Application.GetResourceStream( new Uri( "theme_default_battarymut_tab.jpg", UriKind.Relative ) ).Stream );
            imageMainSystemInfoTab.SetSource( Application.GetResourceStream( new Uri( "theme_default_systeminfo_tab.jpg", UriKind.Relative ) ).Stream );
            imageBattarySettingTab.SetSource( Application.GetResourceStream( new Uri( "theme_default_setting_tab.jpg", UriKind.Relative ) ).Stream );
        }

    }


    public class ThemeHelper
    {
        private Dictionary<string , KBattaryTheme> m_DictTheme;
        private string _strCurThemeName;

        public ThemeHelper()
        {
            _strCurThemeName = "default";
            m_DictTheme = new Dictionary<string, KBattaryTheme>();
        }

        public void InitTheme()
        {
            // Indexer assignment replaces any theme already stored under "default", so calling
            // InitTheme again builds and loads a fresh set of images instead of throwing.
            m_DictTheme["default"] = new KBattaryTheme( "default" );
        }

        public string strCurThemeName
        {
            // Accepts any name unchecked; GetCurrentTheme then returns null until a theme with
            // that name exists in the dictionary.
            set {  _strCurThemeName = value; }
            get
            {
                return _strCurThemeName;
            }
        }

        public KBattaryTheme GetCurrentTheme()
        {
            if ( m_DictTheme.ContainsKey( _strCurThemeName ) )
            {
                return m_DictTheme[_strCurThemeName];
            }

            return null;
        }



    }

}
