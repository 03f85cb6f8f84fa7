/*
 * Pairs a DoubleClickAction value with display text, worked out once in the constructor from the
 * member's DescriptionAttribute, or from the member name when it has none.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace fblock.manager {

class DoubleClickActionHelper {

    private DoubleClickAction action;
    private string description;
    
    //--constructors--------------------------------------------------------------
    
    public DoubleClickActionHelper(DoubleClickAction action) {
        this.action = action;
        this.description  = GetDescription(action);
    }
    
    //--properties--------------------------------------------------------
    
    public DoubleClickAction Action {
        get {
            return action;
        }
    }
    
    public string Description {
        get {
            return description;
        }
    }
    
    //--functionality-----------------------------------------------------
    
    public string GetDescription(DoubleClickAction action) {
        // The value must be a named member; for any other value ToString yields no field name,
        // GetField returns null, and the next line throws.
        FieldInfo fi  = action.GetType().GetField(action.ToString());

        DescriptionAttribute[] attributes = (DescriptionAttribute[]) fi.GetCustomAttributes(typeof (DescriptionAttribute), false);

        return (attributes.Length > 0) ? attributes[0].Description : action.ToString();
    }
} // class DoubleClickActionHelper

} // namespace fblock.manager
