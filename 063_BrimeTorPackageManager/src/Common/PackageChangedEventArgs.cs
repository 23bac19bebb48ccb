/*
 * Event data naming a package and the list it belongs to; both values are set once in the
 * constructor and are read-only afterwards.
 */
namespace BrimeTor.PackageManager.Common
{
    using System;
    using BrimeTor.PackageManager.Model;

    public class PackageChangedEventArgs : EventArgs
    {
        public ListType ListType { get; private set; }

        public Package Package { get; private set; }

        public PackageChangedEventArgs(ListType listType, Package package)
        {
            ListType = listType;
            Package = package;
        }
    }
}
