/*
 * Disposable block-transform contract with input and output block sizes, reuse and multi-block
 * flags, a buffer-to-buffer block step and a final step that returns an array.
 */
using System;

internal interface ITransformer : IDisposable
{
  int InputBlockSize { get; }

  int OutputBlockSize { get; }

  bool CanReuseTransform { get; }

  bool CanTransformMultipleBlocks { get; }

  int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);

  byte[] TransformFinal(byte[] inputBuffer, int inputOffset, int inputCount);

}
