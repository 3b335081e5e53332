/// <summary>
/// Computes the remainder of a symbol sequence divided by a generator polynomial over a binary
/// extension field. BuildTables must run first, filling exponent and log tables from the field
/// polynomial. BuildGenerator then multiplies out factors for consecutive root powers, and
/// ComputeRemainder runs a shift-register division into the public Remainder array, which
/// GetRemainderAt reads by index.
/// </summary>
internal class BchCodec {
    private int fieldOrder;
    private int generatorDegree;
    private int[] logTable;
    private int[] expTable;
    private int[] generator;
    public int[] Remainder;

    public int GetRemainderAt(int index) {
        return this.Remainder[index];
    }

    /// <summary>
    /// The loop finds the polynomial's bit length; for 19 (binary 10011) it ends with bits 5 and
    /// topBit 32, which are stepped back to 16 and 4, giving fieldOrder 15.
    /// </summary>
    public void BuildTables(int polynomial) {
        int bits;
        int topBit = 1;
        bits = 0;
        while (topBit <= polynomial) {
            ++bits;
            topBit <<= 1;
        }
        topBit >>= 1;
        --bits;
        this.fieldOrder = (1 << bits) - 1;
        this.logTable = new int[this.fieldOrder + 1];
        this.expTable = new int[this.fieldOrder];
        int value = 1;
        // Each step multiplies by the generator element and reduces when the top bit appears;
        // logTable[0] is never written because zero has no logarithm.
        for (int exponent = 0; exponent < this.fieldOrder; ++exponent) {
            this.expTable[exponent] = value;
            this.logTable[value] = exponent;
            value <<= 1;
            if ((value & topBit) != 0) {
                value ^= polynomial;
            }
        }
    }

    public void BuildGenerator(int degree, int firstRoot) {
        this.generator = new int[degree + 1];
        this.generatorDegree = degree;
        this.generator[0] = 1;
        for (int i = 1; i <= degree; ++i) {
            this.generator[i] = 1;
            for (int j = i - 1; j > 0; --j) {
                // Zero coefficients are skipped since their log is undefined; the shift by
                // firstRoot multiplies the coefficient by the current root.
                if (this.generator[j] != 0) this.generator[j] = this.expTable[(this.logTable[this.generator[j]] + firstRoot) % this.fieldOrder];
                this.generator[j] ^= this.generator[j - 1];
            }

            this.generator[0] = this.expTable[(this.logTable[this.generator[0]] + firstRoot) % this.fieldOrder];
            ++firstRoot;
        }
    }

    public void ComputeRemainder(int count, int[] data) {
        this.Remainder = new int[this.generatorDegree];
        int i = 0;
        for (; i < this.generatorDegree; ++i) {
            this.Remainder[i] = 0;
        }

        i = 0;
        while (i < count) {
            int j;
            // Feedback is the highest remainder coefficient XORed with the next data symbol, so
            // data values must lie within 0..fieldOrder to index logTable.
            int feedback = this.Remainder[this.generatorDegree - 1] ^ data[i];
            for (j = this.generatorDegree - 1; j > 0; --j) {
                this.Remainder[j] = feedback != 0 && this.generator[j] != 0 ? this.Remainder[j - 1] ^ this.expTable[(this.logTable[feedback] + this.logTable[this.generator[j]]) % this.fieldOrder] : this.Remainder[j - 1];
            }

            this.Remainder[0] = feedback != 0 && this.generator[0] != 0 ? this.expTable[(this.logTable[feedback] + this.logTable[this.generator[0]]) % this.fieldOrder] : 0;
            ++i;
        }
    }
}
