using System;
using System.IO.Compression;
using System.Reflection;
using System.Collections.Concurrent;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// This is an editable cnblwk. The four details start with default text from cnblyf and can be
    /// replaced through their setters.
    /// </summary>
    internal class AssemblyInfo : cnblwk
    {
        private string name;
        public Assembly vcejuu
        {
            get
            {
                // This always reports the assembly that declares this class, whatever name was
                // passed in.
                return typeof(AssemblyInfo).Assembly;
            }
        }

        public DateTime vcejuv
        {
            get
            {
                // A new value is returned on every read, so two reads can differ.
                // AssemblyInfoSnapshot captures it once.
                return DateTime.UtcNow;
            }
        }

        public string vcejuw
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        private string firstDetail = cnblyf.terneb(17977);
        public string vcejux
        {
            get
            {
                return firstDetail;
            }

            set
            {
                firstDetail = value;
            }
        }

        private string secondDetail = cnblyf.terneb(17950);
        public string vcejuy
        {
            get
            {
                return secondDetail;
            }

            set
            {
                secondDetail = value;
            }
        }

        private string thirdDetail = cnblyf.terneb(17931);
        public string vcejuz
        {
            get
            {
                return thirdDetail;
            }

            set
            {
                thirdDetail = value;
            }
        }

        private string fourthDetail = cnblyf.terneb(18010);
        public string vcejva
        {
            get
            {
                return fourthDetail;
            }

            set
            {
                fourthDetail = value;
            }
        }

        public AssemblyInfo(string name)
        {
            // The name goes through the property setter, so no null check or other validation is
            // applied to it.
            vcejuw = name;
        }
    }

}
