using System;
using UnityEngine.Events;

namespace Percent
{
    /// <summary>
    /// Serializable so Inspector fields can hold bool listeners, e.g. a purchase's success.
    /// </summary>
    [Serializable]
    public class BoolEvent : UnityEvent<bool>
    {
    }
}
