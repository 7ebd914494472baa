/*
 * Holds whether patient-data auditing is on and how many days records are kept, with a default of
 * 7.
 */
using System;

namespace Normenex.NAS.Objects
{
  public class PatientDataAuditorSettings
  {
    public bool Enabled { get; set; }
    private int _numberOfDaysToKeep = 7;

    public int NumberOfDaysToKeep
    {
      get { return _numberOfDaysToKeep; }
      set
      {
        // Zero or negative days throw ArgumentOutOfRangeException and leave the old value in
        // place.
        if (value <= 0)
          throw new ArgumentOutOfRangeException ("NumberOfDaysToKeep", "must be greater than 0");
        _numberOfDaysToKeep = value;
      }
    }
  }
}
