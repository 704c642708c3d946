namespace Icon_Library
{
    /// <summary>
    /// TopMenu's icon 4: Icon1 with the icon4 images.
    /// </summary>
    public class Icon4 : Icon1
    {
        public Icon4()
            : base(Properties.Resources.icon4_a, Properties.Resources.icon4_b, Properties.Resources.icon4_c)
        {
        }
    }
}
