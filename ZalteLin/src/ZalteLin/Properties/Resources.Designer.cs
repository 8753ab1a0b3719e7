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
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("ZalteLin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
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
                object obj2 = ResourceManager.GetObject("background", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap bg
        {
            get
            {
                object obj2 = ResourceManager.GetObject("bg", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap bg1
        {
            get
            {
                object obj2 = ResourceManager.GetObject("bg1", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap close_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject("close_32", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap Correct
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Correct", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap hand2
        {
            get
            {
                object obj2 = ResourceManager.GetObject("hand2", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap img
        {
            get
            {
                object obj2 = ResourceManager.GetObject("img", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap login__uk
        {
            get
            {
                object obj2 = ResourceManager.GetObject("login  uk", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap login_final
        {
            get
            {
                object obj2 = ResourceManager.GetObject("login final", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap login_final1
        {
            get
            {
                object obj2 = ResourceManager.GetObject("login final1", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap logo_uk
        {
            get
            {
                object obj2 = ResourceManager.GetObject("logo-uk", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap LRHand
        {
            get
            {
                object obj2 = ResourceManager.GetObject("LRHand", resourceCulture);
                return (Bitmap) obj2;
            }
        }
    }
}
