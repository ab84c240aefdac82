namespace JALDETO.Gui
{
	/// Animation interface.
	interface IAnimation {
		/**
	 	* @brief Setting the image.
	 	* Set which image should be animated.
	 	* @return void
	 	*/
		void SetImage(IGuiObject image);

		/**
	 	* @brief Updating the animation.
	 	* Update the animation with the given progress.
	 	* @return void
	 	*/
		void Update(float progress);
		

	}//interface
}//namespace
