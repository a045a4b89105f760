/*
 * Maps a SaveToListConflictResult to XML and back for LoaderBase, which calls createFromXml and
 * createXml with the element and the object. Three scalar fields go through the XElement get and
 * set helpers. The lock state, when present, is handed to a StateLoader for EntityLock states.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.data.state.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    /// <summary>
    /// Reads and writes a SaveToListConflictResult: its fields as attributes, the lock state as a
    /// LockState element holding one State element.
    /// </summary>
    public class SaveToListConflictResultLoader : LoaderBase<SaveToListConflictResult>
    {
        public SaveToListConflictResultLoader(SessionInstance session)
            : base(SaveToListConflictResultXml.SingularXmlName, SaveToListConflictResultXml.PluralXmlName, session)
        {
        }

        protected override void createFromXml(XElement resultXml, SaveToListConflictResult result)
        {
            result.DestinationFileExists = resultXml.GetBool(SaveToListConflictResultXml.DestinationFileExists);
            // The default argument is null, so a missing file name reads back as null rather than
            // as an empty string.
            result.FileName = resultXml.GetString(SaveToListConflictResultXml.FileName, null);
            result.DestinationPartition = resultXml.GetLong(SaveToListConflictResultXml.DestinationPartition);

            // The null-conditional chain covers two cases: a missing LockState element, and a
            // LockState element with no State child. In either case the result's LockState is left
            // as it was.
            XElement stateXml = resultXml.Element(SaveToListConflictResultXml.LockState)?.Element("State");
            if (stateXml != null)
            {
                // This uses the same StateLoader<EntityLock, EntityLockStateEnum> pairing as
                // createXml, so reading and writing go through one state loader type.
                result.LockState = new StateLoader<EntityLock, EntityLockStateEnum>().CreateFromXml(stateXml);
            }
        }

        protected override void createXml(SaveToListConflictResult result, XElement resultXml)
        {
            resultXml.SetValue(SaveToListConflictResultXml.DestinationFileExists, result.DestinationFileExists);
            resultXml.SetValue(SaveToListConflictResultXml.FileName, result.FileName);
            resultXml.SetValue(SaveToListConflictResultXml.DestinationPartition, result.DestinationPartition);

            // With no lock state, no LockState element is written, and createFromXml then skips
            // the lock state on read.
            if (result.LockState != null)
            {
                // createFromXml reads only a child named State, so the element that
                // CreateXmlFromState returns must carry that name to be read back.
                XElement lockStateXml = new XElement(SaveToListConflictResultXml.LockState);
                lockStateXml.Add(new StateLoader<EntityLock, EntityLockStateEnum>().CreateXmlFromState(result.LockState));
                resultXml.Add(lockStateXml);
            }
        }
    }
}
