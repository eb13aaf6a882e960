/*
 * Holds one computer's displayed values in a ten-slot object array; typed properties read and
 * write fixed slots. Column lookups go through a shared static table that maps a column's enum
 * value to a slot. GetColumnText gives display text and GetColumnOrderCriteria gives the raw value
 * for sorting.
 */
using System;
using System.Windows.Forms;

namespace Computers
{
  public class ComputerRow
  {
    private const int fieldsCount = 10;
    /// <summary>
    /// Shared by every row and filled by the first constructor call. It is indexed by
    /// (int)ComputersColumn and each entry is a slot in fields, so entry 1 at index 0 means column
    /// value 0 reads ComputerName.
    /// </summary>
    public static int[] fieldsOrderCriteria;
    private ComputerState state;
    private bool deleted = false;
    private Object[] fields;
    public ComputerState State
    {
      get { return state; }
      set { state = value; }
    }

    public bool Deleted
    {
      get { return deleted; }
      set { deleted = value; }
    }

    public ComputerRow()
    {
      // Defaults are empty strings, LastUpdate as the current time in OLE Automation days, and
      // SheduledForNumeric as the OLE zero date, so the casting getters work before any setter
      // runs.
      fields = new Object[fieldsCount]{"","","",DateTime.Now.ToOADate(),"",DateTime.FromOADate(0),
                                    "","","",""};
      if (fieldsOrderCriteria == null)
      {
        fieldsOrderCriteria = new int[] 
      {1,
       6,
       7,
       8,
       2,
       3,
       5,
       9,
       1,
       1
      };
      }
    }
    public object GetColumnOrderCriteria(ComputersColumn computerColumn)
    {
      return fields[fieldsOrderCriteria[(int)computerColumn]];
    }
    public string GetColumnText(ComputersColumn computerColumn)
    {
      if (computerColumn == ComputersColumn.LastUpdate)
      {
        // The mapped slot must hold a double; zero is treated as never updated and shown as empty.
        double field = (double)fields[fieldsOrderCriteria[(int)computerColumn]];
        if (field == 0)
        { return ""; }

        return DateTime.FromOADate(field).ToString();
      }
      if (computerColumn == ComputersColumn.SheduledFor)
      {
        // Reads slot 4 directly, not through the order table, and shows null as empty.
        return fields[4] == null ? "" : fields[4].ToString();
      }
      else
      {
        object field = fields[fieldsOrderCriteria[(int)computerColumn]];
        if (field == null)
        { return ""; }
        return field.ToString();
      }
    }
    public string Guid
    {
      get { return (string)fields[0]; }
      set { fields[0] = value; }
    }
    public string ComputerName
    {
      get { return (string)fields[1]; }
      set { fields[1] = value; }
    }
    public string UpToDate
    {
      get { return (string)fields[2]; }
      set { fields[2] = value; }
    }
    public double LastUpdate
    {
      get { return (double)fields[3]; }
      set { fields[3] = value; }
    }
    public string SheduledFor
    {
      get { return (string)fields[4]; }
      set { fields[4] = value; }
    }
    public DateTime SheduledForNumeric
    {
      get { return (DateTime)fields[5]; }
      set { fields[5] = value; }
    }
    public string Description
    {
      get { return (string)fields[6]; }
      set { fields[6] = value; }
    }
    public string Group
    {
      get { return (string)fields[7]; }
      set { fields[7] = value; }
    }
    public string Policy
    {
      get { return (string)fields[8]; }
      set { fields[8] = value; }
    }
    public string LoginUser
    {
      get { return (string)fields[9]; }
      set { fields[9] = value; }
    }

  }

}
