/*
 * Extends IAspect with calls to apply settings, read a test result, and unlock at a given time.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared 
{
  public interface IAspect_OverDrive3 : IAspect
  {
    bool Apply(bool isTest_, bool noRevert_);
    bool GetTestResult();
    
    void Unlock(DateTime dateTime_);
  }
}
