namespace ZalteLin.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, CompilerGenerated, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static System.Globalization.CultureInfo resourceCulture;
        private static System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("ZalteLin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap background
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("background", resourceCulture);
            }
        }

        internal static Bitmap bg
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("bg", resourceCulture);
            }
        }

        internal static Bitmap bg1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("bg1", resourceCulture);
            }
        }

        internal static Bitmap close_32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("close_32", resourceCulture);
            }
        }

        internal static Bitmap Correct
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Correct", resourceCulture);
            }
        }

        internal static Bitmap hand2
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("hand2", resourceCulture);
            }
        }

        internal static Bitmap img
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("img", resourceCulture);
            }
        }

        internal static Bitmap login__uk
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("login  uk", resourceCulture);
            }
        }

        internal static Bitmap login_final
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("login final", resourceCulture);
            }
        }

        internal static Bitmap login_final1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("login final1", resourceCulture);
            }
        }

        internal static Bitmap logo_uk
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("logo-uk", resourceCulture);
            }
        }

        internal static Bitmap LRHand
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("LRHand", resourceCulture);
            }
        }
    }
}
