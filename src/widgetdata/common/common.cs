/*
 * Defines a value type that bundles one quick-start entry: an index, a parameter string, a type
 * flag, an image name and a GUID string.
 */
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
        /// <summary>
        /// Copies each argument into the field of the same name; as a struct, each instance is
        /// copied whenever it is assigned.
        /// </summary>
        public QuickStartInfo(uint uIndex, string strParam, uint uTypeFlag, string strImage,string strGUID)
        {
            this.uIndex=uIndex;
            this.strParam=strParam;
            this.uTypeFlag=uTypeFlag;
            this.strImage=strImage;
            this.strGUID = strGUID;
        }
    }
}
