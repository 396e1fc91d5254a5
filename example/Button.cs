using UnityEngine;

namespace Start
{
    /// <summary>
    /// A UI button, as the engine's Button does: pressing it calls a public method of a component.
    /// </summary>
    public sealed class Button : MonoBehaviour
    {
        public MonoBehaviour target;
        public string method;

        public string Label => target.GetType().Name + "." + method;
    }
}
