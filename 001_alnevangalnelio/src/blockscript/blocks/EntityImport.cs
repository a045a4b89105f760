/*
 * Script block carrying raw file bytes plus Definition and PartitionIdInput strings. Copy calls
 * the copy constructor, which hands the source to the base copy constructor and then copies the
 * strings and the bytes.
 */
using System;

using alnevan.galnelio.entity;


namespace alnevan.galnelio.blockscript.blocks
{
    public class EntityImport : Block
    {
        public override string BlockName { get { return "EntityImport"; } }

        private byte[] _fileData;
        public byte[] FileData { get { return _fileData; } set { _fileData = value; } }

        private string _definition;
        public string Definition { get { return _definition; } set { _definition = value; } }
        private string _partitionIdInput;
        public string PartitionIdInput { get => _partitionIdInput; set => _partitionIdInput = value; }

        public EntityImport() : base()
        {
        }

        public EntityImport(EntityImport entityImportBlock) : base(entityImportBlock)
        {
            Definition = entityImportBlock.Definition;
            PartitionIdInput = entityImportBlock.PartitionIdInput;

            // The bytes go into a new array of equal length, so changing the contents of one
            // block's FileData leaves the other's untouched; a null array stays null in the copy.
            if (entityImportBlock.FileData != null)
            {
                FileData = new byte[entityImportBlock.FileData.Length];
                Array.Copy(entityImportBlock.FileData, FileData, entityImportBlock.FileData.Length);
            }
        }

        public override Block Copy()
        {
            return new EntityImport(this);
        }
    }

}
