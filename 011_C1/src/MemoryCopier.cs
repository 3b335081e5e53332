/// <summary>
/// Copies a block of memory byte by byte through pointers, unrolling the work into 16-byte runs,
/// then 4-byte runs, then a tail of up to three bytes.
/// </summary>
static class MemoryCopier
{
    /// <summary>
    ///     Copies <paramref name="elementSize"/> bytes from source to destination
    /// </summary>
    /// <param name="pSrc">Source memory address</param>
    /// <param name="pDst">Destination memory address</param>
    public static unsafe void CopyBytes(void* pSrc, void* pDst, ulong n, ulong elementSize)
    {
        byte* src = (byte*)pSrc;
        byte* dst = (byte*)pDst;

        // The length comes from elementSize alone, narrowed to int before counting down.
        int count = (int)elementSize;
        while (count >= 16)
        {
            *dst = *src;
            dst[1] = src[1];
            dst[2] = src[2];
            dst[3] = src[3];
            dst[4] = src[4];
            dst[5] = src[5];
            dst[6] = src[6];
            dst[7] = src[7];
            dst[8] = src[8];
            dst[9] = src[9];
            dst[10] = src[10];
            dst[11] = src[11];
            dst[12] = src[12];
            dst[13] = src[13];
            dst[14] = src[14];
            dst[15] = src[15];
            count -= 16;
            src += 16;
            dst += 16;
        }
        // For 23 bytes, one 16-byte pass leaves 7, one 4-byte pass leaves 3, and the branch below
        // copies those last 3.
        while (count >= 4)
        {
            *dst = *src;
            dst[1] = src[1];
            dst[2] = src[2];
            dst[3] = src[3];
            count -= 4;
            src += 4;
            dst += 4;
        }
        // After both loops count is 0 to 3: two or three bytes are copied here, one in the else
        // branch, and zero copies nothing.
        if (count >= 2)
        {
            if (count == 2)
            {
                *dst = *src;
                dst[1] = src[1];
            }
            else
            {
                *dst = *src;
                dst[1] = src[1];
                dst[2] = src[2];
            }
        }
        else if (count == 1)
        {
            *dst = *src;
        }
    }
}
