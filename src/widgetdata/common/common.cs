using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Windows.Resources;
using System.Windows.Graphics;
using Microsoft.Devices;
using Microsoft.Devices.Environment;
using Microsoft.Xna.Framework;
using System.Device.Location;

namespace CommonData
{
    struct QuickStartInfo
    {
        public uint uIndex;
        public string strParam;
        public uint uTypeFlag;
        public string strImage;
        public string strGUID;
        public QuickStartInfo(uint u, string s, uint ut, string imagepath,string guid)
        {
            uIndex=u;
            this.strParam=s;
            this.uTypeFlag=ut;
            this.strImage=imagepath;
            this.strGUID = guid;
        }
    }
}
