namespace SyleTro
{
    public partial class MainWindow
    {
        private void GetImageTagPrefixes(
            ref string cidImagePrefix, 
            ref string fileUrlImagePrefix, 
            ref string drivePathImagePrefix, 
            ref string relativeImagePrefix, 
            ref string unquotedFileImagePrefix, 
            ref string selfClosingFileImagePrefix, 
            ref string selfClosingDriveImagePrefix
        ){
            if (
                 this.cb1c8ae6393a70278bca64c69d85e9ef0 == 0
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26353);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26388);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26409);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26432);
                unquotedFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26451);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26482);
                selfClosingDriveImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26495);
            }  else 
            if (
                 this.cb1c8ae6393a70278bca64c69d85e9ef0 == 1
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26526);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26563);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26600);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26627);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26648);
                selfClosingDriveImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26669);
            }  else 
            if (
                 this.cb1c8ae6393a70278bca64c69d85e9ef0 == 2
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26686);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26721);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26744);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26767);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26784);
                selfClosingDriveImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26801);
            }  else 
            if (
                 this.cb1c8ae6393a70278bca64c69d85e9ef0 == 3
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26818);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26859);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26896);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26931);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26948);
                selfClosingDriveImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26969);
            }  else 
            if (
                 this.cb1c8ae6393a70278bca64c69d85e9ef0 == 4
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26988);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27011);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27024);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27037);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26784);
                selfClosingDriveImagePrefix = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27050);
            }  else 
            if (
                 this.cb1c8ae6393a70278bca64c69d85e9ef0 == 5
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27069);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27106);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27121);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27134);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26784);
                selfClosingDriveImagePrefix = A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27050);
            }  else 
            if (
                 this.cb1c8ae6393a70278bca64c69d85e9ef0 == 6
            ){
                cidImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27145);
                fileUrlImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27160);
                drivePathImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27191);
                relativeImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27222);
                selfClosingFileImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(26948);
                selfClosingDriveImagePrefix = 
                     A.c3a689c7ed66090ab524c67e04f2ea847.c902b842a0fd24fe345e64345abdc654d(27233);
            }
        }
    }
}
