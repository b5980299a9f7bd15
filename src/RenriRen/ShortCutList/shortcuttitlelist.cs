/*
 * Declares the public class shortcuttitlehelper2 with no fields, properties or methods.
 */
using System.Windows;


namespace RenriRen
{
    public class shortcuttitlehelper2
    {
    }
}
