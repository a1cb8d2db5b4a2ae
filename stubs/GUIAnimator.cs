/*
 * A stand-in for the GUIAnimator UI animation package, which no registry serves. RainController
 * imports its namespace and calls nothing from it, so the namespace is all there is.
 */
namespace GUIAnimator { }
