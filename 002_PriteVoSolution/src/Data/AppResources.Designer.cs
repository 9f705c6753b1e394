namespace PriteVo.Solution.Data {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PriteVo.Solution.Data.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        internal static string HowItLabelRepond {
            get {
                return ResourceManager.GetString("HowItLabelRepond", resourceCulture);
            }
        }
        
        internal static string HowItLabelVelvatorNutr {
            get {
                return ResourceManager.GetString("HowItLabelVelvatorNutr", resourceCulture);
            }
        }
        
        internal static string HowItQst2 {
            get {
                return ResourceManager.GetString("HowItQst2", resourceCulture);
            }
        }
        
        internal static string HowItQst3 {
            get {
                return ResourceManager.GetString("HowItQst3", resourceCulture);
            }
        }
        
        internal static string HowItQst4 {
            get {
                return ResourceManager.GetString("HowItQst4", resourceCulture);
            }
        }
        
        internal static string HowItRep2 {
            get {
                return ResourceManager.GetString("HowItRep2", resourceCulture);
            }
        }
        
        internal static string HowItRep3 {
            get {
                return ResourceManager.GetString("HowItRep3", resourceCulture);
            }
        }
        
        internal static string HowItRep4 {
            get {
                return ResourceManager.GetString("HowItRep4", resourceCulture);
            }
        }
        
        internal static string HowItRepo1 {
            get {
                return ResourceManager.GetString("HowItRepo1", resourceCulture);
            }
        }
        
        internal static string MenuLabelCmarche {
            get {
                return ResourceManager.GetString("MenuLabelCmarche", resourceCulture);
            }
        }
        
        internal static string MenuLabelInformation {
            get {
                return ResourceManager.GetString("MenuLabelInformation", resourceCulture);
            }
        }
        
        internal static string MenuLabelInstagram {
            get {
                return ResourceManager.GetString("MenuLabelInstagram", resourceCulture);
            }
        }
        
        internal static string MenuLabelNoteApp {
            get {
                return ResourceManager.GetString("MenuLabelNoteApp", resourceCulture);
            }
        }
        
        internal static string MenuLabelRecette {
            get {
                return ResourceManager.GetString("MenuLabelRecette", resourceCulture);
            }
        }
        
        internal static string MenuLabelStatistique {
            get {
                return ResourceManager.GetString("MenuLabelStatistique", resourceCulture);
            }
        }
        
        internal static string ProductAddViewBoutonValide {
            get {
                return ResourceManager.GetString("ProductAddViewBoutonValide", resourceCulture);
            }
        }
        
        internal static string ProductDetailViewGraisses {
            get {
                return ResourceManager.GetString("ProductDetailViewGraisses", resourceCulture);
            }
        }
        
        internal static string ProductDetailViewProteine {
            get {
                return ResourceManager.GetString("ProductDetailViewProteine", resourceCulture);
            }
        }
        
        internal static string ProductDetailViewSel {
            get {
                return ResourceManager.GetString("ProductDetailViewSel", resourceCulture);
            }
        }
        
        internal static string ProductDetailViewSucre {
            get {
                return ResourceManager.GetString("ProductDetailViewSucre", resourceCulture);
            }
        }
        
        internal static string ProductLabelChoix {
            get {
                return ResourceManager.GetString("ProductLabelChoix", resourceCulture);
            }
        }
        
        internal static string ProductLabelFonctionProd {
            get {
                return ResourceManager.GetString("ProductLabelFonctionProd", resourceCulture);
            }
        }
    }
}
