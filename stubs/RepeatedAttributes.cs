// Stand-in for the host framework's repeated attributes: a collection whose count attribute decides
// how many groups it holds, each group built by the plug-in's delegate for its index.
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IRepeatedAttributesCollection
    {
        IDriverAttribute CountAttribute { get; }
        IDriverAttribute IndexAttribute { get; }
        /// <summary>One group per index, as many as the count attribute's value.</summary>
        IReadOnlyList<IRepeatedAttributeGroup> Groups { get; }
    }

    public interface IRepeatedAttributeGroup
    {
        IReadOnlyList<IDriverAttribute> Attributes { get; }
    }

    public static class RepeatedAttributesCollectionFactory
    {
        public delegate IRepeatedAttributeGroup CreateInstanceDelegate(IRepeatedAttributesCollection parent, int index);

        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute countAttribute,
            IDriverAttribute indexAttribute, CreateInstanceDelegate createInstance)
        {
            return new RepeatedAttributesCollection(countAttribute, indexAttribute, createInstance);
        }

        private sealed class RepeatedAttributesCollection : IRepeatedAttributesCollection
        {
            private readonly CreateInstanceDelegate createInstance;
            private readonly List<IRepeatedAttributeGroup> groups = new List<IRepeatedAttributeGroup>();

            public RepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute,
                CreateInstanceDelegate createInstance)
            {
                CountAttribute = countAttribute;
                IndexAttribute = indexAttribute;
                this.createInstance = createInstance;
            }

            public IDriverAttribute CountAttribute { get; }

            public IDriverAttribute IndexAttribute { get; }

            public IReadOnlyList<IRepeatedAttributeGroup> Groups
            {
                get
                {
                    // Groups already built keep their values; the list grows or shrinks to the count.
                    int count = (int)(long)CountAttribute.Value;
                    while (groups.Count < count)
                        groups.Add(createInstance(this, groups.Count));
                    groups.RemoveRange(count, groups.Count - count);
                    return groups;
                }
            }
        }
    }

    public static class RepeatedAttributeGroupFactory
    {
        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(List<IDriverAttribute> attributes,
            List<IRepeatedAttributesCollection> collections)
        {
            return new RepeatedAttributeGroup(attributes, collections);
        }

        private sealed record RepeatedAttributeGroup(IReadOnlyList<IDriverAttribute> Attributes,
            IReadOnlyList<IRepeatedAttributesCollection> Collections) : IRepeatedAttributeGroup;
    }
}
