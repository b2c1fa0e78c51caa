/*
 * Carries a scan's state to Scan handlers: whether scanning continues, and a folder name or status
 * text. Both values are fixed at construction and exposed read-only.
 */
using System;

namespace SYVILIA.MediaLibrary {
    public class ScanningEventArgs : EventArgs {
        bool scanning;
        String folderName;
        public ScanningEventArgs(bool scanning, String folderName) {
            this.scanning = scanning;
            this.folderName = folderName;
        }
        //is the scan still running
        public bool Scanning {
            get {
                return scanning;
            }
        }
        //the folder being scanned
        public String FolderName {
            get {
                return folderName;
            }
        }
    }
}
