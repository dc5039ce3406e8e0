/*
 * Captures one log entry at construction: time, app domain, thread name and process ID, then the
 * calling method, class and assembly read from the stack. ToString renders the entry as a
 * fixed-width three-line text block whose last line marks the message type.
 */
namespace VELVIVEX.LOG.Shared
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Text;
    using System.Threading;

    using VELVIVEX.LOG.Foundation;

    [Serializable]
    public sealed class SLog
    {
        // I'll keep track of how many I've created just for kicks.
        public readonly UInt32 MyCounter;       // I need this as a 32 bit sequential "locking" mechanizn.
        /// <summary>
        /// Shared across all instances, and each constructor pre-increments it, so numbering starts
        /// at 1.
        /// </summary>
        private static UInt32 counter = 0;

        public MessageType     MessageType;
        public DateTime        LogTime     = DateTime.Now;

        public string          DomainName  = AppDomain.CurrentDomain.FriendlyName;
        public string          ThreadName  = Thread.CurrentThread.Name;
        public int             ProcessID   = Process.GetCurrentProcess().Id;

        public string          AssemblyName = "TBD";
        public string          ClassName    = "TBD";
        public string          MethodName   = "TBD";
        
        public string          Message      = "TBD";

        //======================================================
        public SLog(MessageType inMessageType_, string logInfo_, int extraDepth_)
        {
            // In the default unchecked context this wraps from UInt32.MaxValue back to 0.
            MyCounter = ++counter;                      // I'll just use 32 bit roll-over ;)

            try
            {
                // Depths outside -2..3 fall back to 0, which keeps the frame index between 2 and
                // 7; for example, 5 becomes 0 and frame 4 is read.
                if(extraDepth_ < -2 || extraDepth_ > 3) // Arbitrary +/-3 levels in Stack limit... counting logger init.
                {
                    extraDepth_ = 0;
                }
                
                // Who called me?
                StackTrace   stackTrace  = new StackTrace();                
                // GetFrame returns null past the stack's depth, and the next line then throws into
                // the catch.
                StackFrame   stackFrame  = stackTrace.GetFrame(4 + extraDepth_);  
                MethodBase   mc          = stackFrame.GetMethod();

                MethodName   = mc.Name;

                // Null becomes "--No message--" and an empty string becomes "--Empty message--".
                Message      = ((logInfo_ == null) ? "--No message--" : ((logInfo_.Length == 0) ? "--Empty message--" : logInfo_));

                AssemblyName = mc.ReflectedType.Assembly.FullName;                
                ClassName    = mc.ReflectedType.FullName;

                // Assigned last, so any earlier failure leaves MessageType at the enum's default.
                MessageType  = inMessageType_;
            }
            catch(Exception ex)
            {
                // Failures are swallowed, so fields not yet reached keep their "TBD" defaults.
                ex.ToString(); // I'll just handle it...     
            }
        }

        //======================================================
        public sealed override string ToString()
        {
            StringBuilder  returnedString    = new StringBuilder(512);   // I expect about 180 characters.
            StringBuilder  cleanedMessage    = new StringBuilder(Message);
                           // Both line-break characters become '-' so the message stays on the
                           // first line, after the counter padded to ten digits (42 as 0000000042)
                           // and the time as yyyy-MM-dd HH:mm:ss:fff.
                           cleanedMessage.Replace('\r', '-');   // Concievably, the trailing \r might want to be "kept".
                           cleanedMessage.Replace('\n', '-');   // Replace '\n' anywhere with '-'.
            
            // Append Log Information...
            returnedString.AppendFormat("{0,10:0000000000}: {1,4:0000}-{2,2:00}-{3,2:00} {4,2:00}:{5,2:00}:{6,2:00}:{7,3:000}    {8}\r\n", 
                    MyCounter, LogTime.Year, LogTime.Month, LogTime.Day, 
                    LogTime.Hour, LogTime.Minute, LogTime.Second, LogTime.Millisecond, cleanedMessage);

            StringBuilder  tailBreak         = new StringBuilder(128);
            // Exceptions get an empty third line, warnings get 120 dashes, and every other type
            // gets 120 asterisks.
            if (MessageType != MessageType.Exception)
            {
                char cc = '*';      // For everything but Exceptions and Warnings.
                if ( MessageType == MessageType.Warning)     // For Warnings.
                    cc = '-';

                for (int ix=0; ix < 120; ix++)
                    tailBreak.Append(cc);
            }

            // Padded to 96 characters in the second line.
            StringBuilder  tailMessage       = new StringBuilder(128);
                           tailMessage.AppendFormat("{0}::{1}", ClassName, MethodName);  // "Full Class::Method"
            
            // Append the tail...
            returnedString.AppendFormat(" {0,-11}Called by: {1,-96} processID:{2,5:00000} threadID:({3,-16}) domainName:({4,-27}) assemblyName:({5})\r\n{6}\r\n", 
                                          MessageType, tailMessage, ProcessID, ThreadName, DomainName, AssemblyName, tailBreak);

            // Return Log info.
            return returnedString.ToString();
        }
    }
}
