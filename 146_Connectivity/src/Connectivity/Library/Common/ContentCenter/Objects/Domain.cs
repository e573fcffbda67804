/*
 * Plain data holder for a content domain's id, name, visibility flag and revision guid, which
 * ObjectMarshaler copies field by field to and from the proxy Domain.
 */
using System;

namespace Connectivity.Library.Common.ContentCenter.Objects
{
    public class Domain
    {


        long m_id;
        string m_name;
        bool m_isVisible;
        Guid m_revisionGuid;

        public Domain()
        {
        }

        public long Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public bool IsVisible
        {
            get
            {
                return m_isVisible;
            }
            set
            {
                m_isVisible = value;
            }
        }


        /// <summary>
        /// Exposed as Version but stored in m_revisionGuid; the proxy's Version field maps onto it.
        /// </summary>
        public Guid Version
        {
            get
            {
                return m_revisionGuid;
            }
            set
            {
                m_revisionGuid = value;
            }
        }

    }
}
