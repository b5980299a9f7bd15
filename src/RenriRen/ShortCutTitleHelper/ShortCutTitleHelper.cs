using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Phone.Shell;
using System.Windows;

using System.Xml.Serialization;



namespace RenriRen
{
    #region TileItem
    /// <summary>
    /// strKey is appended to the tile URI prefix to identify the tile, and strImage must be a
    /// relative image path.
    /// </summary>
    public class TileItem
    {
        private String _strTitle;
        private String _strKey;
        private string _strImage;

        public String strTitle
        {
            get { return _strTitle; }
            set { if ( value != _strTitle ) { _strTitle = value;  } }
        }

        public String strKey
        {
            get { return _strKey; }
            set { if ( value != _strKey ) { _strKey = value;  } }
        }


        public string strImage
        {
            set
            {
                if ( value != _strImage )
                {
                    _strImage = value;                    
                }
            }
            get { return _strImage; }
        }
    }
    #endregion


    public class shortcuttitlehelper
    {        
        public static string _URI_PREFIX = "/shortcuttodolist.xaml?todolist=";

        #region standard method

        public static void CreateAndPinTile( TileItem theItem )
        {
            // String.Equals is ordinal, so keys "7" and "07" address different tiles. Create runs
            // only when no tile matches, so each key pins at most one tile.
            string tileUriKey = _URI_PREFIX + theItem.strKey;
            //如果磁贴已存在，则将其取出来
            // Loop through any existing Tiles to see if the one
            // for the supplied content exists
            ShellTile ToDoTile = ( from tile in ShellTile.ActiveTiles
                                   where tile.NavigationUri.ToString().Equals( tileUriKey ) == true
                                   select tile ).FirstOrDefault();

            //创建或者更新磁贴    
            // Create the Tile data for use in the Tile creation or update.
            StandardTileData NewTileData = new StandardTileData
            {
                BackgroundImage = new Uri( theItem.strImage, UriKind.Relative ),
                Title = theItem.strTitle,
                Count = 0,    //计数
                BackTitle = theItem.strTitle, //背景标题
                BackContent = "", //背景内容
                BackBackgroundImage = null
            };

            // Create the dynamic Tile or update it if it exists (as per the spec)
            if ( ToDoTile == null )
            {
                // Create the new Tile if we didn't find it above
                ShellTile.Create( new Uri( tileUriKey, UriKind.Relative ), NewTileData );
            }
            else
            {
                // Update the existing Tile
                ToDoTile.Update( NewTileData );
            }
        }

        /// <summary>
        /// 更新磁贴（当磁贴属性已发生改变时被调用，例如磁贴名称、图标和背景图片）
        /// </summary>
        /// <param name="theItem">磁贴项</param>
        public static void UpdateItemTile( TileItem theItem )
        {
            // Same URI scheme as CreateAndPinTile, so only tiles pinned through that scheme are
            // updated.
            string tileUriKey = _URI_PREFIX + theItem.strKey;
            // Loop through any existing Tiles to see if the one
            // for the supplied content exists
            ShellTile ToDoTile = ( from tile in ShellTile.ActiveTiles
                                   where tile.NavigationUri.ToString().Equals( tileUriKey ) == true
                                   select tile ).FirstOrDefault();

            //若磁贴已创建，则更新    
            // Create the Tile data for use in the Tile creation or update.
            if ( ToDoTile != null && theItem != null  )
            {
                // Unlike CreateAndPinTile, the back side also shows strImage here.
                StandardTileData NewTileData = new StandardTileData
                {
                    BackgroundImage = new Uri( theItem.strImage, UriKind.Relative  ),
                    Title = theItem.strTitle,
                    Count = 0,    //计数
                    BackContent = "", //背景内容
                    BackTitle = theItem.strTitle, //背景标题
                    BackBackgroundImage = new Uri( theItem.strImage, UriKind.Relative )   //背景图片
                };

                if ( NewTileData != null )
                {
                    
                    ToDoTile.Update( NewTileData );
                }
            }
        }
        #endregion
        
        /// <summary>
        /// 根据编号，更新指定磁贴
        /// </summary>
        /// <param name="theId"></param>
        public static void UpdateItemTileUsingID( int theId )
        {
            // The id's decimal text is used as the key, so id 12 matches a tile pinned with strKey
            // "12".
            string tileUriKey = _URI_PREFIX + theId.ToString();

            // Loop through any existing Tiles to see if the one
            // for the supplied content exists
            ShellTile ToDoTile = ( from tile in ShellTile.ActiveTiles
                                   where tile.NavigationUri.ToString().Equals( tileUriKey ) == true
                                   select tile ).FirstOrDefault();

            string strTitle = string.Empty;



            if ( ToDoTile != null )
            {
                if ( strTitle.Trim().Length > 0 )
                {
                    // Only the title fields and back content are set. Properties left null are not
                    // changed by Update, so the tile keeps its images.
                    StandardTileData newTileData = new StandardTileData { Title = strTitle, BackTitle = strTitle, BackContent = "", };
                    // Update the Tile with the new data
                    // (images remain the same so won't flicker)
                    if ( newTileData != null )
                    {
                        ToDoTile.Update( newTileData );
                    }
                }
            }
        }
    }
}
