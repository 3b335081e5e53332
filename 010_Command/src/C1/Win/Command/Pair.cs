namespace C1.Win.Command
{
#if DEMOPRODUCT || TRIALPRODUCT
    internal
#else
    public
#endif
    class Pair
	{
		object _First;
		object _Second;

		public object First
		{
			get { return _First; }
			set { _First = value; }
		}
		public object Second
		{
			get { return _Second; }
			set { _Second = value; }
		}
		public Pair()
		{
			_First = null;
			_Second = null;
		}
		public Pair(object first, object second)
		{
			_First = first;
			_Second = second;
		}
	}
}
