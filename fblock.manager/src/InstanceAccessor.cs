/*
 * Talks to windows of this program through Windows messages. Each public call walks every
 * top-level window with EnumWindows, picks those whose title contains "fblock manager" in any
 * letter case, and sends one custom WM_APP message. The walk stops at the first window that
 * replies with the expected result code, and only that reply makes the call return true. A
 * RequestHelper carries the message, the expected answer, the parameters and the outcome into the
 * callback through a GCHandle.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace fblock.manager {

internal static class InstanceAccessor {

    //--constants-------------------------------------------------------------
    
    private const int WM_APP = 0x8000;

    /// <summary>
    /// The request codes lie in the WM_APP range for private messages; a request counts as
    /// successful only when the reply equals the matching APP_*_RESULT value.
    /// </summary>
    public const int WM_APP_ALIVE = WM_APP + 0x0FFE;
    public const int WM_APP_FRONT = WM_APP + 0x0FFD;
    public const int WM_APP_CLOSE = WM_APP + 0x0FFC;
    
    private const int APP_RESULT = 0x4200;

    public const int APP_ALIVE_RESULT = APP_RESULT + 1;
    public const int APP_FRONT_RESULT = APP_RESULT + 2;
    public const int APP_CLOSE_RESULT = APP_RESULT + 3;

    //--dllimport-------------------------------------------------------------
    
    [DllImport("user32.dll", SetLastError=false)]
    static extern bool EnumWindows(EnumWindowsDelegate callback,
                                   IntPtr              lParam);

    [DllImport("user32.dll", SetLastError=false)]
    static extern int GetWindowText(IntPtr       hWnd, 
                                    StringBuilder text, 
                                    int           count);

    [DllImport("user32.dll", SetLastError=false)]
    static extern IntPtr SendMessage(IntPtr hWnd,
                                     int    msg,
                                     IntPtr wParam,
                                     IntPtr lParam);
    
    //--functionalities-------------------------------------------------------

    public static bool IsRunning() {
        // Exceptions from the enumeration are dropped, and Success then stays false unless a
        // window had already answered.
        RequestHelper helper = new RequestHelper(WM_APP_ALIVE, APP_ALIVE_RESULT);
        
        try {
            EnumWindows(EnumWindowsExecution, helper);
        }
        catch(Exception) {
        }
        
        return helper.Success;
    }
    
    public static bool RequestActivate() {
        RequestHelper helper = new RequestHelper(WM_APP_FRONT, APP_FRONT_RESULT);

        try {
            EnumWindows(EnumWindowsExecution, helper);
        }
        catch(Exception) {
        }
        
        return helper.Success;
    }
    
    public static bool RequestShutdown(bool nosave) {
        RequestHelper helper = new RequestHelper(WM_APP_CLOSE, APP_CLOSE_RESULT);
        
        try {
            // Convert.ToInt32 turns the flag into 1 or 0, so lParam is 1 when saving is wanted
            // (nosave false) and 0 when it is not.
            helper.LParam = new IntPtr(Convert.ToInt32(!nosave));
            
            EnumWindows(EnumWindowsExecution, helper);
        }
        catch(Exception) {
        }
        
        return helper.Success;
    }

    //--functionalities-------------------------------------------------------

    /// <summary>
    /// The helper is handed to the callback as a handle, so the callback sets Success on this very
    /// object and not on a marshaled copy.
    /// </summary>
    private static bool EnumWindows(EnumWindowsDelegate callback, RequestHelper helper) {
        // EnumWindows runs all callbacks before it returns, so the handle can be freed in finally.
        GCHandle handle = GCHandle.Alloc(helper);

        try {
            return EnumWindows(callback, GCHandle.ToIntPtr(handle));
        }
        finally {
            handle.Free();
        }
    }

    /// <summary>
    /// Returning false stops EnumWindows, which happens only after a matching reply; windows with
    /// empty or non-matching titles, or with other replies, let the walk continue. Exceptions are
    /// caught here, so one failing window does not end the enumeration.
    /// </summary>
    private static bool EnumWindowsExecution(IntPtr hWnd, IntPtr lParam) {
        const int     maxWindowChars = 500;
        bool          result = true;
        RequestHelper helper = (RequestHelper) GCHandle.FromIntPtr(lParam).Target;

        try {
            StringBuilder strTitle = new StringBuilder(maxWindowChars + 1);

            // GetWindowText returns the number of characters copied, so untitled windows are
            // skipped; longer titles are cut to the buffer size.
            if (0 < GetWindowText(hWnd, strTitle, strTitle.Capacity - 1)) {
                if (strTitle.ToString().ToLower().Contains("fblock manager")) {
                    // SendMessage waits until the target window has handled the message, so this
                    // call blocks on that window.
                    if (SendMessage(hWnd, helper.Question, 
                                          helper.WParam, 
                                          helper.LParam).ToInt32() == helper.Answer) {
                        helper.Success = true;
                        result         = false;
                    }
                }
            }
        }
        catch {
        }

        return result;
    }
    
    //--helper classes--------------------------------------------------------

    delegate bool EnumWindowsDelegate(IntPtr hWnd, IntPtr lParam);
    
    /// <summary>
    /// WParam stays zero for all three requests; only RequestShutdown sets LParam.
    /// </summary>
    class RequestHelper {
        
        //--attributes--------------------------------------------------------
        
        private int question;
        private int answer;
        
        private IntPtr wParam = IntPtr.Zero;
        private IntPtr lParam = IntPtr.Zero;
        
        private bool success;
        
        //--constructors------------------------------------------------------
        
        public RequestHelper(int question, int answer) {
            this.question = question;
            this.answer   = answer;
        }
        
        //--properties--------------------------------------------------------
        
        public int Question {
            get {
                return question;
            }
        }
        public int Answer {
            get {
                return answer;
            }
        }

        public IntPtr WParam {
            get {
                return wParam;
            }
            set {
                wParam = value;
            }
        }
        public IntPtr LParam {
            get {
                return lParam;
            }
            set {
                lParam = value;
            }
        }
        
        public bool Success {
            get {
                return success;
            }
            set {
                success = value;
            }
        }
    } // class RequestHelper
} // class InstanceAccessor

} // namespace fblock.manager
