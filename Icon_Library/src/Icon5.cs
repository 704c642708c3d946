namespace Icon_Library
{
    /// <summary>
    /// TopMenu's icon 5: Icon1 with the icon5 images.
    /// </summary>
    public class Icon5 : Icon1
    {
        public Icon5()
            : base(Properties.Resources.icon5_a, Properties.Resources.icon5_b, Properties.Resources.icon5_c)
        {
        }
    }
}
