/*
 * Base type for occupation requirements, where each subclass decides whether a character
 * qualifies. The XmlInclude list lets XML serialization write and read subclasses held through
 * base-typed references, such as validator lists.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Darklands.Common;

namespace Darklands.CharacterGeneration.DataModel
{
    [Serializable]
    [XmlInclude(typeof(OccupationStatValidator))]
    [XmlInclude(typeof(OccupationHistoryValidator))]
    [XmlInclude(typeof(OccupationCharacteristicValidator))]
    [XmlInclude(typeof(OccupationAndValidator))]
    [XmlInclude(typeof(OccupationSkillValidator))]
    [XmlInclude(typeof(OccupationOrValidator))]
    [XmlInclude(typeof(OccupationNorValidator))]
    public abstract class OccupationValidator
    {
        public abstract bool Validate(OccupationCharacter character);
    }
}
