/*
 * Restore callbacks: success receives a Feature list, failure a FailReason.
 */
using System.Collections.Generic;

namespace Batch
{
    public delegate void RestoreSuccessHandler(List<Feature> features);
    
    public delegate void RestoreFailedHandler(FailReason reason);
    
}
