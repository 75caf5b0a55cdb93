using System;
using System.IO;

namespace Solrovan.Parser
{
    /// <summary>
    /// One file of FilesHistory with the byte offset up to which it has been read.
    /// </summary>
    public class FileInfoProcessing
    {
        private int pPosition;
        public FileInfo File;
        public bool IsChange;

        public FileInfoProcessing(FileInfo file)
        {
            this.File = file;
        }

        /// <summary>
        /// A new value marks the file as changed, so that SavePositions writes it.
        /// </summary>
        public int Position
        {
            get { return this.pPosition; }
            set
            {
                if (this.pPosition == value) return;
                this.pPosition = value;
                this.IsChange = true;
            }
        }
    }
}
