using System.Configuration;

using Darklands.CharacterGeneration;

namespace Darklands.CharacterGeneration.Properties
{
	[ global::System.CodeDom.Compiler.GeneratedCodeAttribute( "Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0" )
    ]
	internal sealed class Settings : ApplicationSettingsBase
	{
        private static Settings defaultInstance = ( ( Settings )( ApplicationSettingsBase.Synchronized( new Settings() ) ) );

        public static Settings Default
        {
            get { return defaultInstance; }
        }
    }
}
