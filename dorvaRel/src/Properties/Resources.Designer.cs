namespace dorvaRel.Properties {
    /// <summary>
    ///   Klasa zasobów programu (obrazy i ikona), czytana z Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("dorvaRel.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap auth_pass {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("auth_pass", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap auth_sms {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("auth_sms", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap auth_token {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("auth_token", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap bank_institution {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bank_institution", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Icon dorvaRel {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("dorvaRel", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap go_to {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("go_to", resourceCulture)));
            }
        }
    }
}
