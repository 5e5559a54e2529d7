/*
 * Opens a named system mutex, or creates one without taking ownership.
 */
using System;
using System.Threading;

namespace Managed {
    public class NamedMutex {
        public static Mutex GetMutex(string name) {
            Mutex m = null;
            try {
                m = Mutex.OpenExisting(name);
            } catch (WaitHandleCannotBeOpenedException) {
                m = new Mutex(false, name);
            } catch (Exception) {
                // Any other failure leaves m null, so callers must check.
                ;
            }
            return m;
        }
    }
}
