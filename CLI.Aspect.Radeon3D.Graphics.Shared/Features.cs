/*
 * Models a temporal anti-aliasing feature as two writeable settings: an enable control whose
 * values are checked by Value_DE.TryValidate, and an integer level accepted only if it appears in
 * an allowed-levels array. The TRAA constructors build both settings in one of three ways: from a
 * name with shared change and update trackers, from a cousin instance, or as a copy of an old
 * instance. Each way hands back Secured handles through out parameters and then lists both
 * settings in Writeables.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
   [Serializable]
   public sealed class TRAA_Control : Writeable< DE, Value_DE >
   {
      internal TRAA_Control( out Secured< DE, Value_DE > currentValue,  out Secured< DE, Value_DE > defaultValue, Tracking hasChanges, Tracking hasUpdated, string name )
         : base( name, hasChanges, hasUpdated, out currentValue, out defaultValue ) { }
      internal TRAA_Control( out Secured< DE, Value_DE > currentValue, out Secured< DE, Value_DE > defaultValue, TRAA_Control cousin_ )
         : base( cousin_, out currentValue, out defaultValue ) { }
      internal TRAA_Control( TRAA_Control old_ )
         : base( old_ ) { }
      protected override bool Validate( DE value )
      {
         return Value_DE.TryValidate( value );
      }
   }
   [Serializable]
   public sealed class TRAA_Level : Writeable< int, Value_int >
   {
      internal TRAA_Level( out Secured< int, Value_int > currentValue,  out Secured< int, Value_int > defaultValue, Tracking hasChanges, Tracking hasUpdated, string name )
         : base( name, hasChanges, hasUpdated, out currentValue, out defaultValue ) { }
      internal TRAA_Level( out Secured< int, Value_int > currentValue, out Secured< int, Value_int > defaultValue, TRAA_Level cousin_ )
         : base( cousin_, out currentValue, out defaultValue ) { }
      internal TRAA_Level( TRAA_Level old_ )
         : base( old_ ) { }
      /// <summary>
      /// Allowed level values that Validate matches against. The setter checks the whole array
      /// first; if any entry is negative, it returns without storing anything. For example,
      /// assigning {1, -1} keeps the previous array.
      /// </summary>
      public int[] Set
      {
         get
         {
            return _Set;
         }
         set
         {
            foreach ( int level_ in value )
               if ( 0 > level_ )
                  return;
            _Set = value;
         }
      }
      /// <summary>
      /// Does a linear search of Set for an exact match. With Set {0, 2, 4}, the value 2 is valid
      /// and 3 is not.
      /// </summary>
      protected override bool Validate( int Source )
      {
         bool isValid = false;
         for ( int index_ = 0; index_ < Set.Length; index_ ++ )
            if ( Source == Set[ index_ ] )
            {
               isValid = true;
               break;
            }
         return isValid;
      }


      private int[] _Set;
   }
   [Serializable]
   public sealed class TRAA : Feature
   {
      internal TRAA( out Secured< DE, Value_DE > enableTRAA_Current_, out Secured< DE, Value_DE > enableTRAA_Default_, out Secured< int, Value_int > levelTRAA_Current_, out Secured< int, Value_int > levelTRAA_Default_, out Secured< Usability, Value_Usability > usability_, Tracking hasChanges, Tracking hasUpdated, string name, string nameLevel )
         : base( name, hasChanges, hasUpdated, out usability_ )
      {
         // The control and the level share the same trackers. Each setting gets its own name: name
         // for the control and nameLevel for the level.
         Control = new TRAA_Control( out enableTRAA_Current_, out enableTRAA_Default_, hasChanges, hasUpdated, name );
         Level   = new TRAA_Level( out levelTRAA_Current_,    out levelTRAA_Default_,   hasChanges, hasUpdated, nameLevel );
         // Lists Control first, then Level.
         Writeables = new IWriteable[]{ Control, Level };
      }
      internal TRAA( out Secured< DE, Value_DE > enableTRAA_Current_, out Secured< DE, Value_DE > enableTRAA_Default_, out Secured< int, Value_int > levelTRAA_Current_, out Secured< int, Value_int > levelTRAA_Default_, out Secured< Usability, Value_Usability > usability_, TRAA cousin_ )
         : base( cousin_, out usability_ )
      {
         Control = new TRAA_Control( out enableTRAA_Current_, out enableTRAA_Default_, cousin_.Control );
         Level   = new TRAA_Level( out levelTRAA_Current_,    out levelTRAA_Default_,   cousin_.Level );
         // The TRAA_Level constructors do not assign _Set, so the allowed levels are copied here.
         // The new level then shares the cousin's array reference.
         Level.Set = cousin_.Level.Set;
         Writeables = new IWriteable[]{ Control, Level };
      }
      internal TRAA( TRAA old_ )
         : base( old_ )
      {
         Control = new TRAA_Control( old_.Control );
         Level   = new TRAA_Level( old_.Level );
         // Copies the allowed levels for the same reason as the cousin constructor. The copy
         // shares the old instance's array.
         Level.Set = old_.Level.Set;
         Writeables = new IWriteable[]{ Control, Level };
      }
      public TRAA_Control Control;
      public TRAA_Level Level;
   }
}
