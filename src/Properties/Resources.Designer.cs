namespace WindowsFormsApplication1.Properties {
    // Strongly typed access to Resources.resx, written in the form the resource designer generates.
    internal class Resources {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("WindowsFormsApplication1.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap _1 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("1", resourceCulture); } }
        internal static System.Drawing.Bitmap _2 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("2", resourceCulture); } }
        internal static System.Drawing.Bitmap _3 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("3", resourceCulture); } }
        internal static System.Drawing.Bitmap _4 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("4", resourceCulture); } }
        internal static System.Drawing.Bitmap _5 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("5", resourceCulture); } }
        internal static System.Drawing.Bitmap _6 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("6", resourceCulture); } }
        internal static System.Drawing.Bitmap _7 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("7", resourceCulture); } }
        internal static System.Drawing.Bitmap _8 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("8", resourceCulture); } }
        internal static System.Drawing.Bitmap _9 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("9", resourceCulture); } }
        internal static System.Drawing.Bitmap _10 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("10", resourceCulture); } }
        internal static System.Drawing.Bitmap _11 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("11", resourceCulture); } }
        internal static System.Drawing.Bitmap _12 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("12", resourceCulture); } }
        internal static System.Drawing.Bitmap _13 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("13", resourceCulture); } }
        internal static System.Drawing.Bitmap _14 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("14", resourceCulture); } }
        internal static System.Drawing.Bitmap _15 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("15", resourceCulture); } }
        internal static System.Drawing.Bitmap _16 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("16", resourceCulture); } }
        internal static System.Drawing.Bitmap _17 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("17", resourceCulture); } }
        internal static System.Drawing.Bitmap _18 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("18", resourceCulture); } }
        internal static System.Drawing.Bitmap _19 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("19", resourceCulture); } }
        internal static System.Drawing.Bitmap _20 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("20", resourceCulture); } }
        internal static System.Drawing.Bitmap _21 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("21", resourceCulture); } }
        internal static System.Drawing.Bitmap _22 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("22", resourceCulture); } }
        internal static System.Drawing.Bitmap _23 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("23", resourceCulture); } }
        internal static System.Drawing.Bitmap _24 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("24", resourceCulture); } }
        internal static System.Drawing.Bitmap _25 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("25", resourceCulture); } }
        internal static System.Drawing.Bitmap _26 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("26", resourceCulture); } }
        internal static System.Drawing.Bitmap _27 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("27", resourceCulture); } }
        internal static System.Drawing.Bitmap _28 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("28", resourceCulture); } }
        internal static System.Drawing.Bitmap _29 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("29", resourceCulture); } }
        internal static System.Drawing.Bitmap _30 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("30", resourceCulture); } }
        internal static System.Drawing.Bitmap _31 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("31", resourceCulture); } }
        internal static System.Drawing.Bitmap _32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("32", resourceCulture); } }
        internal static System.Drawing.Bitmap _33 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("33", resourceCulture); } }
        internal static System.Drawing.Bitmap _34 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("34", resourceCulture); } }
        internal static System.Drawing.Bitmap _35 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("35", resourceCulture); } }
        internal static System.Drawing.Bitmap _36 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("36", resourceCulture); } }
        internal static System.Drawing.Bitmap _37 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("37", resourceCulture); } }
        internal static System.Drawing.Bitmap _38 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("38", resourceCulture); } }
        internal static System.Drawing.Bitmap _39 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("39", resourceCulture); } }
        internal static System.Drawing.Bitmap _40 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("40", resourceCulture); } }
        internal static System.Drawing.Bitmap l { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("l", resourceCulture); } }
        internal static System.Drawing.Bitmap h { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("h", resourceCulture); } }
    }
}
