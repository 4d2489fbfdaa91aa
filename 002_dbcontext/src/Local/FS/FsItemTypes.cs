namespace dbcontext.Local.FS
{
    /// <summary>
    /// Values of FsItem.Type: FSystem gives folders 0 and purses 1.
    /// </summary>
    public static class FsItemTypes
    {
        public const int Folder = 0;
        public const int Purse = 1;
    }
}
