namespace Icon_Library
{
    /// <summary>
    /// TopMenu's icon 3: Icon1 with the icon3 images.
    /// </summary>
    public class Icon3 : Icon1
    {
        public Icon3()
            : base(Properties.Resources.icon3_a, Properties.Resources.icon3_b, Properties.Resources.icon3_c)
        {
        }
    }
}
