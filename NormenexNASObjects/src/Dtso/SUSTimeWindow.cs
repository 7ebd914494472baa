/*
 * Holds a window as a day-of-week string plus start and end hour and minute, groups such windows
 * in a plain list, and compares two windows by value.
 */
using System;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
	public class SUSTimeWindowCollection : List<SUSTimeWindow>
	{
		
	}
	
	//small dto to keep track of SUS Task time windows
	public class SUSTimeWindow
    {
		public string DayOfWeek { get; set; }
		public int StartHour { get; set; }
		public int StartMinute { get; set; }
		public int EndHour { get; set; }
		public int EndMinute { get; set; }
		
        public SUSTimeWindow()
        {
			//blank constructor
		}
		
		
		public override bool Equals(object obj)
	    {
	        if (obj == null) return false;
	        if (this.GetType() != obj.GetType()) return false;
	        return this.Equals((SUSTimeWindow)obj);
	    }
	
	    /// <summary>
	    /// Equal only when all five members match, with the day compared as an ordinal,
	    /// case-sensitive string; "Monday" 9:00 to 17:30 matches another "Monday" 9:00 to 17:30 but
	    /// not "monday".
	    /// </summary>
	    public bool Equals(SUSTimeWindow obj)
	    {
	        if (obj == null) return false;
	        return this.DayOfWeek == obj.DayOfWeek &&
				this.StartHour == obj.StartHour &&
				this.StartMinute == obj.StartMinute &&
				this.EndHour == obj.EndHour &&
				this.EndMinute == obj.EndMinute; 
	    }
	
	    public override int GetHashCode()
	    {
	        unchecked
	        {
	            int hash = 17;
	            hash = hash * 31 + (this.DayOfWeek == null ? 0 : this.DayOfWeek.GetHashCode());
	            hash = hash * 31 + this.StartHour;
	            hash = hash * 31 + this.StartMinute;
	            hash = hash * 31 + this.EndHour;
	            hash = hash * 31 + this.EndMinute;
	            return hash;
	        }
	    }
	}
}
