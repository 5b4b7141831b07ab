/*
 * Holds two fixed GUID values in private static fields, set once when the class is first used, and
 * returns each through a read-only static property. The instance constructor does nothing, so the
 * values are reached without creating an object.
 */
using System;

namespace SelbeNia.Classes.NetworkBrowser
{
    public class BHID
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BHID()
        {

        }

        /// <summary>
        /// Returns folder item
        /// </summary>
        public static Guid SFObject
        {
            get { return m_SFObject; }
        }

        private static Guid m_SFObject = new Guid(0x3981e224, 0xf559, 0x11d3, 0x8e, 0x3a, 0x00, 0xc0,
                                              0x4f, 0x68, 0x37, 0xd5);

        /// <summary>
        /// Returns ui object
        /// </summary>
        public static Guid SFUIObject
        {
            get { return m_SFUIObject; }
        }

        private static Guid m_SFUIObject = new Guid(0x3981e225, 0xf559, 0x11d3, 0x8e, 0x3a, 0x00, 0xc0,
                                              0x4f, 0x68, 0x37, 0xd5);
    }
}
