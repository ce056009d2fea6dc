/*
 * Holds one alchemy component copied from a data-layer record. The internal constructor copies its
 * id, title, description, abbreviation and rarity fields one to one.
 */
using Darklands.Common.Alchemy.Data;


namespace Darklands.Common.Alchemy
{
    public class Component
    {
        #region Public accessors
        public Component()
        {
        }



        internal Component(Alchemy_DSComponents dsComponent)
        {
            Id = dsComponent.Id;
            Name = dsComponent.Title;
            Description = dsComponent.Description;
            Abbreviation = dsComponent.Abbreviation;
            Rarity = dsComponent.Rarity;
            RaritySpecified = dsComponent.RaritySpecified;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public string Abbreviation { get; private set; }

        public int Rarity { get; private set; }

        /// <summary>
        /// The constructor does not set this, so it starts at zero until code inside the assembly
        /// assigns it.
        /// </summary>
        public int Quantity { get; internal set; }
        private bool RaritySpecified { get; set; }
        #endregion
    }
}
