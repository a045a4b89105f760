/*
 * Describes collaboration settings: an on/off flag, a single optional enabling condition and a
 * creation mode, all stored in a Collaboration property node. The condition is kept in a
 * ConditionCollection that holds at most one element. That collection is created on the first
 * non-null set and rebuilt from its node in onPropertiesSet.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition {
    [Bindable(BindableSupport.Yes)]
    public class Collaboration : Propertied {
        /// <summary>
        /// Read through Mode(), which falls back to Normal when nothing is stored.
        /// </summary>
        public enum CreationMode {
            Normal,
            Draft,
            Internal,
            InternalDraft
        }
        private static class Names {
            public const string Collaboration = "Collaboration";
            public const string Enabled = "Enabled";
            public const string EnableWhen = "EnableWhen";
            public const string CreationMode = "CreationMode";
        }
        private ConditionCollection _enableWhen;

        [Bindable( BindableSupport.Yes )]
        public bool Enabled() {
            return Properties.BoolOrDefault( Names.Enabled, false ).Value;
        }
        public Collaboration Enabled( bool enabled ) {
            Properties.Bool( Names.Enabled, enabled );

            return this;
        }        

        [Bindable( BindableSupport.Yes )]
        public Condition EnableWhen() {
            var e = _enableWhen;
            if ( e == null ) {
                return null;
            }

            return e.FirstOrDefault();
        }
        /// <summary>
        /// Clears any existing condition first, so the collection never holds more than one.
        /// Passing null on a fresh instance creates nothing, and on an existing one leaves an empty
        /// collection behind.
        /// </summary>
        public Collaboration EnableWhen( Condition EnableWhen ) {
            _enableWhen?.Clear();
            if ( EnableWhen != null ) {
                if ( _enableWhen == null ) {
                    _enableWhen = new ConditionCollection( Properties.New( Names.EnableWhen ) );
                }
                _enableWhen.Add( EnableWhen );
            }

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public CreationMode Mode() {
            return Properties.EnumOrDefault( Names.CreationMode, CreationMode.Normal );
        }
        public Collaboration Mode( CreationMode mode ) {
            Properties.Enum( Names.CreationMode, mode );

            return this;
        }

        public Collaboration()
            : base( Names.Collaboration ) {
        }

        public Collaboration( PropertyCollection properties )
            : base( properties ) {
        }

        /// <summary>
        /// Only replaces the condition wrapper when the EnableWhen node exists; otherwise any
        /// earlier wrapper stays.
        /// </summary>
        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            var enableWhenCollection = Properties.Properties( Names.EnableWhen );
            if ( enableWhenCollection != null) {
                _enableWhen = new ConditionCollection(enableWhenCollection);
            }
        }
    }
}
