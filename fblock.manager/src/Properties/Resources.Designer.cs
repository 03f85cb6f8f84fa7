namespace fblock.manager.Properties {

    /// <summary>
    /// Strongly typed access to the images in Resources.resx; each is a blank 16x16 placeholder.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("fblock.manager.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Debug {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Debug")));
            }
        }

        internal static System.Drawing.Bitmap Delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Delete")));
            }
        }

        internal static System.Drawing.Bitmap Error {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Error")));
            }
        }

        internal static System.Drawing.Bitmap FBlockConnect {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FBlockConnect")));
            }
        }

        internal static System.Drawing.Bitmap FBlockDisconnect {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FBlockDisconnect")));
            }
        }

        internal static System.Drawing.Bitmap FBlockHideUI {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FBlockHideUI")));
            }
        }

        internal static System.Drawing.Bitmap FBlockHideUIPlay {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FBlockHideUIPlay")));
            }
        }

        internal static System.Drawing.Bitmap FBlockRoot {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FBlockRoot")));
            }
        }

        internal static System.Drawing.Bitmap FBlockShowUI {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FBlockShowUI")));
            }
        }

        internal static System.Drawing.Bitmap FBlockShowUIPlay {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FBlockShowUIPlay")));
            }
        }

        internal static System.Drawing.Bitmap FormCascade {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FormCascade")));
            }
        }

        internal static System.Drawing.Bitmap FormDouble {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FormDouble")));
            }
        }

        internal static System.Drawing.Bitmap FormSingle {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FormSingle")));
            }
        }

        internal static System.Drawing.Bitmap LoggingOn {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LoggingOn")));
            }
        }

        internal static System.Drawing.Bitmap Message {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Message")));
            }
        }

        internal static System.Drawing.Bitmap Save {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Save")));
            }
        }

        internal static System.Drawing.Bitmap ScrollOff {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ScrollOff")));
            }
        }

        internal static System.Drawing.Bitmap ScrollOn {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ScrollOn")));
            }
        }

        internal static System.Drawing.Bitmap TickDouble {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TickDouble")));
            }
        }

        internal static System.Drawing.Bitmap TickDoubleMinus {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TickDoubleMinus")));
            }
        }

        internal static System.Drawing.Bitmap TickSingle {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TickSingle")));
            }
        }

        internal static System.Drawing.Bitmap TickSingleMinus {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TickSingleMinus")));
            }
        }

        internal static System.Drawing.Bitmap Warning {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Warning")));
            }
        }
    }
}
