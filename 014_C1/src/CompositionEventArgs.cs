/*
 * Carries composition details as event data: the composition text and its reading, a selection
 * given as start and length, and candidate and clause text. Every property is a plain read-write
 * field with no validation, so unset strings stay null and the selection values stay 0.
 */
using System;

class CompositionEventArgs : EventArgs
{
	#region メンバー
	private String _compositionText;
	private String _compositionReading;
	private Int32 _selectionStart;
	private Int32 _selectionLength;
	private String _candidateText;
	private String _clauseText;
	#endregion メンバー

	public String CompositionText
	{
		get { return _compositionText;					}
		set { _compositionText = value;				}
	}

	public String CompositionReading
	{
		get { return _compositionReading;				}
		set { _compositionReading = value;				}
	}

	public Int32 SelectionStart
	{
		get { return _selectionStart;				}
		set { _selectionStart = value;				}
	}

	public Int32 SelectionLength
	{
		get { return _selectionLength;					}
		set { _selectionLength = value;				}
	}

	public String CandidateText
	{
		get { return _candidateText;					}
		set { _candidateText = value;					}
	}

	public String ClauseText
	{
		get { return _clauseText;			}
		set { _clauseText = value;			}
	}
}
