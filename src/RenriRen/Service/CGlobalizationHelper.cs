/*
 * Declares the public class CGlobalizationHelper with no fields, properties or methods.
 */
using System.Windows;


namespace RenriRen
{
    public class CGlobalizationHelper
    {
    }
}
