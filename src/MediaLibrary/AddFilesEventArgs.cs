/*
 * Carries a string array from an event raiser to its handlers through PlayableFiles.
 */
using System;

namespace SYVILIA.MediaLibrary {
    public class AddFilesEventArgs : EventArgs {
        String[] files;
        public AddFilesEventArgs(String[] files) {
            // The array is stored without copying, so later changes to it show through
            // PlayableFiles.
            this.files = files;
        }
        //get playable files
        public String[] PlayableFiles {
            get {
                return files;
            }
        }
    }
}
