namespace Icon_Library
{
    /// <summary>
    /// TopMenu's icon 7: Icon1 with the icon7 images.
    /// </summary>
    public class Icon7 : Icon1
    {
        public Icon7()
            : base(Properties.Resources.icon7_a, Properties.Resources.icon7_b, Properties.Resources.icon7_c)
        {
        }
    }
}
