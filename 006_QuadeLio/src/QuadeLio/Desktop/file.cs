/*
 * Declares a shell view contract whose implementers supply a single parameterless ShowView method.
 */
namespace QuadeLio.Desktop {

	public interface
			IShellView {
		void ShowView();
	}

}
