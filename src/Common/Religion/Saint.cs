/*
 * A data record for one saint, filled from XML by ReligionDataProvider, which matches saints to
 * characters by Name. The public get and set properties and the implicit parameterless constructor
 * are what XmlSerializer uses to fill it. The virtue, divine favour and chance values are only
 * stored here.
 */
namespace Darklands.Common.Religion
{
    public class Saint
    {
        private string _name;
        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        private string _displayName;
        public string DisplayName {
            get { return _displayName; }
            set { _displayName = value; }
        }

        private int _minimumVirtue;
        public int MinimumVirtue {
            get { return _minimumVirtue; }
            set { _minimumVirtue = value; }
        }

        private int _minimumDivineFavor;
        public int MinimumDivineFavor {
            get { return _minimumDivineFavor; }
            set { _minimumDivineFavor = value; }
        }

        private int _maximumDivineFavor;
        public int MaximumDivineFavor {
            get { return _maximumDivineFavor; }
            set { _maximumDivineFavor = value; }
        }

        private int _basePercentChance;
        public int BasePercentChance {
            get { return _basePercentChance; }
            set { _basePercentChance = value; }
        }

        private string _effect;
        public string Effect {
            get { return _effect; }
            set { _effect = value; }
        }
    }
}
