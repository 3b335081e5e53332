/*
 * Pairs a category name with an image that is either supplied directly or fetched from
 * PresetImageManager by index and type code, then cached. The category serves as both the hash
 * code and the string form.
 */
using System.Drawing;
using C1.Win.Ribbon;

/// <summary>
/// Stores an image and its source information.
/// </summary>
internal class PresetImageRef
{
    private string category;
    private Image image;
    private int type;
    private readonly int predefinedIndex;

    internal PresetImageRef(int type, int predefinedIndex, string category)
    {
        this.type = type;
        this.predefinedIndex = predefinedIndex;
        this.category = category;
    }

    internal PresetImageRef(int type, Image image, string category)
    {
        this.type = type;
        // An index of -1 marks a supplied image, so PresetImage never fetches for it.
        this.predefinedIndex = -1;
        this.category = category;
        this.image = image;
    }

    internal int PresetIndex
    {
        get { return this.predefinedIndex; }
    }

    internal Image PresetImage
    {
        get
        {
            // Fetches only while no image is cached and the index is non-negative; a type other
            // than 16, 20 or 32 leaves the image null, and the fetch is tried again on the next
            // read.
            if (image == null && PresetIndex >= 0)
            {
                switch (this.type)
                {
                    case 16:
                        this.image = PresetImageManager.m_d(PresetIndex);
                        break;
                    case 20:
                        this.image = PresetImageManager.m_c(PresetIndex);
                        break;
                    case 32:
                        this.image = PresetImageManager.m_b(PresetIndex);
                        break;
                }
            }
            return this.image;
        }
    }

    public override int GetHashCode()
    {
        // Hashing uses only the category, so category must be non-null here.
        return category.GetHashCode();
    }

    public override string ToString()
    {
        return this.category;
    }
}
