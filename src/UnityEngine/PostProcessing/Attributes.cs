namespace UnityEngine.PostProcessing {
    /// <summary>
    /// Draws an inspector property bound to getter and setter methods. This is
    /// primarily used to work around limitations in the serializer provided by
    /// Unity (e.g. it won't serialize properties).
    /// </summary>
    public sealed class GetSetAttribute : PropertyAttribute {
        /// <summary>
        /// The name of the accessor set.
        /// </summary>
        public readonly string name;

        /// <summary>
        /// The property is dirty and needs to be redrawn.
        /// </summary>
        public bool dirty;

        /// <summary>
        /// Any property using this attribute be be drawn on the inspector.
        /// </summary>
        /// <param name="name">The name of the accessor set</param>
        public GetSetAttribute(string name) {
            // Stored as given; nothing here checks that an accessor with this name exists.
            this.name = name;
        }
    }

    /// <summary>
    /// A minimum value for your property.
    /// Works with int and float.
    /// </summary>
    public sealed class MinAttribute : PropertyAttribute {
        /// <summary>
        /// The minimum value for your property.
        /// </summary>
        public readonly float min;

        /// <summary>
        /// Specifies a minimum value for your property.
        /// </summary>
        /// <param name="min">Minimum value</param>
        public MinAttribute(float min) {
            // The attribute only records the bound; nothing in it enforces the minimum.
            this.min = min;
        }
    }

    /// <summary>
    /// A custom property drawer for the <see cref="Trackball"/> class. Apply
    /// it to every new Trackball derived property.
    /// </summary>
    public sealed class TrackballAttribute : PropertyAttribute {
        /// <summary>
        /// The name of the method to use for this member.
        /// </summary>
        public readonly string method;

        /// <summary>
        /// The attribute to use for <see cref="Trackball"/> members. The
        /// method name will most likely change in future revisions of this
        /// framework.
        /// </summary>
        /// <param name="method"></param>
        public TrackballAttribute(string method) {
            // Stored as given; the method name is not validated here.
            this.method = method;
        }
    }

    /// <summary>
    /// An attribute used to force nested inspector drawers inside a
    /// <see cref="PropertyGroup"/>.
    /// </summary>
    public sealed class TrackballGroupAttribute : PropertyAttribute { }
}
