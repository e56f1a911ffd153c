/*
 * Renders a not-found page as a Blazor component: a fixed SVG illustration of a train on tracks
 * beside water, lettered with 404 and a Spanish page-not-found message, followed by a centered row
 * that holds the NotFoundBotones component. The render tree is built by hand. The illustration is
 * one prebuilt markup string, and only the row below it is made of element and attribute frames.
 * One scope token ties both parts to the component's scoped styles, so the token must match in the
 * string and in the frames. No state is kept, and each render emits the same frames.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace iVenta.Shared.Error
{
    /// <summary>
    /// Overrides only BuildRenderTree and never calls the base version, so nothing NotFoundBase
    /// would render itself appears in this output. The class adds two constants and no fields or
    /// parameters of its own, so the frames it emits never depend on instance data defined here.
    /// The visible words, 404 and the Spanish message Pagina no Encontrada., sit inside TrainMarkup
    /// as SVG text elements at fixed translate offsets. Rewording or localizing them means editing
    /// the string and perhaps those offsets, because SVG text is never reflowed or wrapped to fit
    /// the train body.
    /// </summary>
    public class NotFoundTrain : NotFoundBase
    {
        /// <summary>
        /// Attribute name used by Blazor CSS isolation, whose scoped selectors only match elements
        /// that carry this bare attribute. The same token is written by hand on every element
        /// inside TrainMarkup, and it is added here to the two wrapper divs. If the token ever
        /// changes, both places must change together. Otherwise the affected elements lose their
        /// scoped styling without any error or warning. It is always passed to AddAttribute without
        /// a value, so it renders as a bare attribute name, which is the same form it takes in the
        /// markup string.
        /// </summary>
        private const string ScopeAttribute = "b-y87n9jcdgq";

        /// <summary>
        /// SVG scene in a 1000 by 355 viewBox, wrapped in one div. Shapes paint in document order,
        /// so the ocean group (sky, gradient water, land and hills) lies under the tracks, clouds
        /// and train. Each wheel is a radius 15.1 circle at y 285.6 over a radius 10.1 hub, so its
        /// bottom is 285.6 + 15.1 = 300.7, inside the lower rail band from 300.2 to 305.3. Each
        /// brace runs 88.1 from 0.9 left of a wheel center: 383.2 to 471.3 spans the wheels at
        /// 384.1 and 469.1. Most colors come from st class names rather than inline fills.
        /// </summary>
        private const string TrainMarkup =
            "<div b-y87n9jcdgq><svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 1000 355\" b-y87n9jcdgq><g id=\"ocean\" b-y87n9jcdgq><path id=\"sky\" class=\"st0\" d=\"M0 0h1000v203.1H0z\" b-y87n9jcdgq></path>\r\n" +
            "            <linearGradient id=\"water_1_\" gradientUnits=\"userSpaceOnUse\" x1=\"500\" y1=\"354\" x2=\"500\" y2=\"200.667\" b-y87n9jcdgq><stop offset=\"0\" stop-color=\"#fff\" b-y87n9jcdgq></stop>\r\n" +
            "                <stop offset=\"1\" stop-color=\"#b3dcdf\" b-y87n9jcdgq></stop></linearGradient>\r\n" +
            "            <path id=\"water\" fill=\"url(#water_1_)\" d=\"M0 200.7h1000V354H0z\" b-y87n9jcdgq></path>\r\n" +
            "            <path id=\"land\" class=\"st0\" d=\"M0 273.4h1000V354H0z\" b-y87n9jcdgq></path>\r\n" +
            "            <g id=\"bumps\" b-y87n9jcdgq><path class=\"st0\" d=\"M0 275.2s83.8-28 180-28 197 28 197 28H0z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st0\" d=\"M377 275.2s54.7-28 117.5-28 128.6 28 128.6 28H377z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st0\" d=\"M623.2 275.2s83.7-28 179.9-28 196.9 28 196.9 28H623.2z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st0\" d=\"M-998 275.2s83.8-28 180-28 197 28 197 28h-377z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st0\" d=\"M-621 275.2s54.7-28 117.5-28 128.6 28 128.6 28H-621z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st0\" d=\"M-374.8 275.2s83.7-28 179.9-28S2 275.2 2 275.2h-376.8z\" b-y87n9jcdgq></path></g></g>\r\n" +
            "        <g id=\"tracks\" b-y87n9jcdgq><path class=\"st2\" d=\"M9.8 282.4h-3L0 307.6h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M19.8 282.4h-3L10 307.6h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M29.8 282.4h-3L20 307.6h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M39.8 282.4h-3L30 307.6h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M49.8 282.4h-3L40 307.6h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M59.8 282.4h-3L50 307.6h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M69.8 282.4h-3L60 307.6h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M79.8 282.4h-3L70 307.6h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M89.8 282.4h-3L80 307.6h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M99.8 282.4h-3L90 307.6h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M109.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M119.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M129.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M139.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M149.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M159.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M169.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M179.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M189.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M199.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M209.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M219.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M229.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M239.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M249.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M259.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M269.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M279.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M289.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M299.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M309.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M319.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M329.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M339.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M349.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M359.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M369.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M379.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M389.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M399.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M409.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M419.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M429.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M439.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M449.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M459.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M469.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M479.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M489.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M499.8 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M1000 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M990 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M980 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M970 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M960 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M950 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M940 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M930 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M920 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M910 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M900 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M890 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M880 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M870 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M860 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M850 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M840 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M830 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M820 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M810 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M800 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M790 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M780 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M770 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M760 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M750 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M740 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M730 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M720 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M710 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M700 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M690 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M680 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M670 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M660 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M650 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M640 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M630 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M620 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M610 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M600 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M590 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M580 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M570 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M560 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <g b-y87n9jcdgq><path class=\"st2\" d=\"M-490.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-480.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-470.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-460.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-450.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-440.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-430.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-420.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-410.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-400.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-390.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-380.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-370.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-360.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-350.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-340.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-330.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-320.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-310.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-300.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-290.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-280.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-270.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-260.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-250.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-240.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-230.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-220.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-210.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-200.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-190.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-180.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-170.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-160.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-150.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-140.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-130.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-120.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-110.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-100.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-90.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-80.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-70.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-60.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-50.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-40.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-30.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-20.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-10.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M-.2 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M500 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M490 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M480 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M470 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M460 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M450 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M440 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M430 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M420 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M410 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M400 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M390 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M380 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M370 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M360 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M350 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M340 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M330 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M320 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M310 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M300 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M290 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M280 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M270 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M260 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M250 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M240 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M230 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M220 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M210 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M200 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M190 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M180 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M170 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M160 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M150 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M140 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M130 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M120 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M110 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M100 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M90 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M80 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M70 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path class=\"st2\" d=\"M60 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path></g>\r\n" +
            "            <path class=\"st2\" d=\"M550 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M540 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M530 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M520 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M510 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M550 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M540 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M530 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M520 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st2\" d=\"M510 282.4h-3l-6.8 25.2h3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st3\" d=\"M-499.5 300.2H1000v5.1H-499.5z\" b-y87n9jcdgq></path>\r\n" +
            "            <path class=\"st3\" d=\"M-499.5 283.8H1000v2.8H-499.5z\" b-y87n9jcdgq></path></g>\r\n" +
            "        <g id=\"cloudsAll\" b-y87n9jcdgq><path id=\"cloud1\" class=\"st4\" d=\"M19.5 69.7s-21.3.5-25-12.2c0 0-4.3-21.3 16-21.8 0 0-2.1-12.2 12.2-14.9 0 0 15-3.2 21.3 6.9 0 0 3.6-20.7 17.8-22.3 0 0 24-3 26.6 13.1 0 0 .1 9.5-2.8 13.5 0 0 9.5-15 26.5-4.8 0 0 12.1 7.9 7 20.2 0 0 16 4.8 10.1 18.1 0 0-10.2 8.5-17.1-1.1 0 0-5.5 16-32.5 16 0 0-19.1 2.1-27-13.3 0 0 .5 10.1-13.3 10.6-.1 0-20.3 3.2-19.8-8z\" b-y87n9jcdgq></path>\r\n" +
            "            <path id=\"cloud3\" class=\"st4\" d=\"M836 132s-18.3 2.1-22.2-4.9c0 0-4.9-11.8 12.5-13.8 0 0-2.5-6.8 9.7-9.6 0 0 12.7-3.1 18.7 2.1 0 0 2-12.2 14-14.3 0 0 16.6-3.3 23.7 2.1 0 0 4.8 3.9 2.4 6.5 0 0 3.1-4.8 18.4-.4 0 0 10.9 3.5 7.2 11 0 0 13.8-1.5 9.7 9.5 0 0-4.1 10.8-15.5 4.8 0 0-3.1 5.6-26.4 7.9 0 0-16.3 2.8-24-5.3 0 0 1 5.7-10.8 7.2-.1.1-17.2 3.6-17.4-2.8z\" b-y87n9jcdgq></path>\r\n" +
            "            <path id=\"cloud2\" class=\"st4\" d=\"M19.3 159.5s-15.9.6-18.8-5.1c0 0-3.4-9.5 11.7-10.1 0 0-1.7-5.5 9-6.9 0 0 11.2-1.7 16 2.8 0 0 2.5-9.4 13.1-10.3 0 0 17.9-1.8 20 5.4 0 0 .2 4.3-2 6.1 0 0 6.9-6.9 19.8-2.6 0 0 9.1 3.4 5.5 9 0 0 6.5 0 4.5 6.7 0 0-2.6 5.6-9.6 1 0 0-4 7.3-24.2 7.7 0 0-14.2 1.3-20.4-5.5 0 0 .5 4.5-9.8 5 0 .1-15 1.8-14.8-3.2z\" b-y87n9jcdgq></path>\r\n" +
            "            <path id=\"cloud4\" class=\"st4\" d=\"M370.3 109.5s15.9.6 18.8-5.1c0 0 3.4-9.5-11.7-10.1 0 0 1.7-5.5-9-6.9 0 0-11.2-1.7-16 2.8 0 0-2.5-9.4-13.1-10.3 0 0-17.9-1.8-20 5.4 0 0-.2 4.3 2 6.1 0 0-6.9-6.9-19.8-2.6 0 0-9.1 3.4-5.5 9 0 0-12 1.9-7.7 8 0 0 7.5 4 12.8-.2 0 0 4 7.3 24.2 7.7 0 0 14.2 1.3 20.4-5.5 0 0-.5 4.5 9.8 5 0 0 15.1 1.7 14.8-3.3z\" b-y87n9jcdgq></path>\r\n" +
            "            <path id=\"cloud5\" class=\"st4\" d=\"M511.7 12.4s-21.3-.3-25 7c0 0-4.3 12.2 16 12.5 0 0-2.1 7 12.2 8.6 0 0 15 1.8 21.3-4 0 0 3.6 11.9 17.8 12.8 0 0 19.5 1.6 27-4.4 0 0 5-4.4 2.1-6.7 0 0 4.1 4.4 21.2-1.5 0 0 12.1-4.6 7-11.6 0 0 16-2.8 10.1-10.4 0 0-10.2-4.9-17.1.6 0 0-5.5-9.2-32.5-9.2 0 0-19.1-1.2-27 7.6 0 0 .5-5.8-13.3-6.1-.1.2-20.3-1.6-19.8 4.8z\" b-y87n9jcdgq></path></g>\r\n" +
            "        <g id=\"train\" b-y87n9jcdgq><path fill=\"#b3dcdf\" d=\"M344.5 248.5h507.2v37.8H344.5z\" b-y87n9jcdgq></path>\r\n" +
            "            <g id=\"wheels\" b-y87n9jcdgq><circle class=\"st6\" cx=\"384.1\" cy=\"285.6\" r=\"15.1\" b-y87n9jcdgq></circle>\r\n" +
            "                <path class=\"st2\" d=\"M384.1 295.7c-5.6 0-10.1-4.5-10.1-10.1s4.5-10.1 10.1-10.1 10.1 4.5 10.1 10.1c0 5.5-4.6 10.1-10.1 10.1z\" b-y87n9jcdgq></path>\r\n" +
            "                <circle class=\"st6\" cx=\"416.1\" cy=\"285.6\" r=\"15.1\" b-y87n9jcdgq></circle>\r\n" +
            "                <path class=\"st2\" d=\"M416.1 295.7c-5.6 0-10.1-4.5-10.1-10.1s4.5-10.1 10.1-10.1 10.1 4.5 10.1 10.1c0 5.5-4.6 10.1-10.1 10.1z\" b-y87n9jcdgq></path>\r\n" +
            "                <circle class=\"st6\" cx=\"469.1\" cy=\"285.6\" r=\"15.1\" b-y87n9jcdgq></circle>\r\n" +
            "                <path class=\"st2\" d=\"M469.1 295.7c-5.6 0-10.1-4.5-10.1-10.1s4.5-10.1 10.1-10.1 10.1 4.5 10.1 10.1c0 5.5-4.6 10.1-10.1 10.1z\" b-y87n9jcdgq></path>\r\n" +
            "                <circle class=\"st6\" cx=\"734.1\" cy=\"285.6\" r=\"15.1\" b-y87n9jcdgq></circle>\r\n" +
            "                <path class=\"st2\" d=\"M734.1 295.7c-5.6 0-10.1-4.5-10.1-10.1s4.5-10.1 10.1-10.1 10.1 4.5 10.1 10.1c0 5.5-4.6 10.1-10.1 10.1z\" b-y87n9jcdgq></path>\r\n" +
            "                <circle class=\"st6\" cx=\"766.1\" cy=\"285.6\" r=\"15.1\" b-y87n9jcdgq></circle>\r\n" +
            "                <path class=\"st2\" d=\"M766.1 295.7c-5.6 0-10.1-4.5-10.1-10.1s4.5-10.1 10.1-10.1 10.1 4.5 10.1 10.1c0 5.5-4.6 10.1-10.1 10.1z\" b-y87n9jcdgq></path>\r\n" +
            "                <circle class=\"st6\" cx=\"821.1\" cy=\"285.6\" r=\"15.1\" b-y87n9jcdgq></circle>\r\n" +
            "                <path class=\"st2\" d=\"M821.1 295.7c-5.6 0-10.1-4.5-10.1-10.1s4.5-10.1 10.1-10.1 10.1 4.5 10.1 10.1c0 5.5-4.6 10.1-10.1 10.1z\" b-y87n9jcdgq></path></g>\r\n" +
            "            <path id=\"bracefront\" class=\"st7\" d=\"M383.2 285.6h88.1\" b-y87n9jcdgq></path>\r\n" +
            "            <path id=\"braceback\" class=\"st7\" d=\"M733.2 285.6h88.1\" b-y87n9jcdgq></path>\r\n" +
            "            <g id=\"car-layers\" b-y87n9jcdgq><path id=\"car\" class=\"st8\" d=\"M321.8 300.7v-32.4s1.2.7-1.5-2.4v-29.1s3.1-11.6 10.7-21.1c0 0 7.6-12 15.5-17.5h1.3s10.2-4.9 30.9-28h.6s-.9-1.4 0-2.7c0 0 10.1-10.5 21-12.3 0 0 9.4-1.8 20.2-1.8h47.7V151H492v-1.1h10.1v1.1h19v2.2s8.2.9 19.2-4.2c0 0 1.4-1.1 28.8-1.1h291.5v6.8h7.5v2.2s12.2-.6 12.2 9.8V177l-10-.1v57.9s14.9-.5 14.9 10.2c0 0 1 9-14.9 8.9v3.8H719.5s-2.4.1-4.3 3l-15 29s-2.9 5.1-10.8 5.1H504.3s-2.9.1-6.1-5l-13.1-25s-4.5-7.1-11.8-7.1H369v2.4s-3.2 1.3-7.1 8.7L351.4 289s-2.9 6.3-6.9 6.4h-17.8l-4.9 5.3z\" b-y87n9jcdgq></path>\r\n" +
            "                <path id=\"streamline-outine\" class=\"st8\" d=\"M320.3 236.6s1.4-6.8 4.4-11.3c0 0 .1-2.3 23.2-6.3l78-16.6s103.3-21.1 134.9-26.1c0 0 93.3-16 120.5-17.9 0 0 57.6-4.3 100-4.1h88.9v63.4s-10.3 5.4-17.1 5.3c0 0-305.6 4.9-366.3 8.1 0 0-100.3 4.8-119.1 6.8 0-.1-46.6 1.2-47.4-1.3z\" b-y87n9jcdgq></path>\r\n" +
            "                <g id=\"window-grate\" b-y87n9jcdgq><path class=\"st9\" d=\"M739.5 182.6H854\" b-y87n9jcdgq></path>\r\n" +
            "                    <path class=\"st9\" d=\"M739.5 177.6H854\" b-y87n9jcdgq></path>\r\n" +
            "                    <path class=\"st9\" d=\"M739.5 172.6H854\" b-y87n9jcdgq></path>\r\n" +
            "                    <path class=\"st9\" d=\"M739.5 167.6H854\" b-y87n9jcdgq></path>\r\n" +
            "                    <path class=\"st9\" d=\"M739.5 161.4H854v26.1H739.5z\" b-y87n9jcdgq></path></g>\r\n" +
            "                <path class=\"st9\" d=\"M320.3 257.8h549.9\" b-y87n9jcdgq></path>\r\n" +
            "                <g id=\"Text\" b-y87n9jcdgq><text transform=\"translate(377.037 230.025)\" class=\"st8 st10\" font-size=\"21\" b-y87n9jcdgq>\r\n" +
            "                        404\r\n" +
            "                    </text>\r\n" +
            "                    <text transform=\"translate(609.5 213.994)\" class=\"st8 st10\" font-size=\"24.025\" b-y87n9jcdgq>\r\n" +
            "                        Pagina no Encontrada.\r\n" +
            "                    </text></g>\r\n" +
            "                <g id=\"ladders\" b-y87n9jcdgq><g id=\"ladder-f\" b-y87n9jcdgq><path id=\"front-ladder\" class=\"st8\" d=\"M433.8 258.4h17.8v34.8h-17.8z\" b-y87n9jcdgq></path>\r\n" +
            "                        <path id=\"fb-rung\" class=\"st9\" d=\"M433.8 281.1h17.7\" b-y87n9jcdgq></path>\r\n" +
            "                        <path id=\"ft-rung\" class=\"st9\" d=\"M433.8 268.6h17.7\" b-y87n9jcdgq></path></g>\r\n" +
            "                    <g id=\"ladder-b\" b-y87n9jcdgq><path id=\"ladder-back\" class=\"st8\" d=\"M851.8 257.8h17.8v34.8h-17.8z\" b-y87n9jcdgq></path>\r\n" +
            "                        <path id=\"bt-rung\" class=\"st9\" d=\"M851.8 268.6h17.7\" b-y87n9jcdgq></path>\r\n" +
            "                        <path id=\"bb-rung\" class=\"st9\" d=\"M851.8 281.1h17.7\" b-y87n9jcdgq></path></g></g>\r\n" +
            "                <path id=\"window-front\" class=\"st8\" d=\"M350.5 196.4s-.4 3.9 15.2 4.3l32.3-30.3s-18.2 1.1-19-.8l-28.5 26.8z\" b-y87n9jcdgq></path></g></g></svg></div>\r\n";

        /// <summary>
        /// Emits eight frames in order: the markup block, the row div with two attributes, the
        /// column div with two attributes, and the child component. Close calls add no frames of
        /// their own. Each sequence number is a literal written in source order, from 0 to 7.
        /// Blazor's diff matches frames between renders by these numbers, so each must stay fixed
        /// to one position in the code. A newly inserted frame needs its own literal, never a
        /// computed or loop-derived value. Nothing here branches, so successive renders produce
        /// identical frames and the diff finds nothing to update in them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // AddMarkupContent stores the whole string as a single markup frame and writes it into
            // the DOM as HTML without encoding. None of it becomes element or attribute frames, so
            // Blazor cannot diff inside it or attach event handlers to its shapes. Some shapes
            // start left of the viewBox origin, such as the hills from x -998 and the rails from
            // -499.5, and stay out of view unless moved. Track strips repeat every 10 units as
            // slanted quads: the one at 100 spans x 97 to 100 at y 282.4 and x 90.2 to 93.2 at y
            // 307.6. The water path reaches its gradient through url(#water_1_), so both ids must
            // change together.
            builder.AddMarkupContent(0, TrainMarkup);
            // Opens the wrapper row after the markup frame, so it renders as a sibling below the
            // illustration's div rather than inside it. The string closes its own outer div, and a
            // markup frame is a leaf that cannot hold child frames. Anything meant to appear
            // inside the illustration has to go into the string itself, not be added here with
            // OpenElement.
            builder.OpenElement(1, "div");
            // The class names follow Bootstrap's grid and spacing utilities. Row makes a flex row
            // for the column below, mt-5 adds top margin that separates it from the SVG, and
            // text-center centers inline content in its children. No stylesheet defining these
            // classes is part of this component.
            builder.AddAttribute(2, "class", "mt-5 row text-center");
            // The two-argument AddAttribute overload records a boolean true attribute, which the
            // renderer writes as the bare name, matching the form in the markup string. Attribute
            // frames are only valid directly after their element is opened and before any child
            // frame. Moving this line below the next OpenElement would make the builder reject the
            // call.
            builder.AddAttribute(3, ScopeAttribute);
            // Inner column. OpenElement calls nest, so this div becomes a child of the row opened
            // at sequence 1. It stays open until the first of the two CloseElement calls below.
            // Its attributes must follow immediately, before the component frame.
            builder.OpenElement(4, "div");
            // col-12 spans all twelve columns of the grid row, so the button component gets the
            // full row width at every screen size. Because it sits inside the centered row, its
            // inline content is centered as well.
            builder.AddAttribute(5, "class", "col-12");
            // Repeats the scope token on the column so scoped rules written for this div can match
            // it. Leaving it off causes no error; the div only loses any scoped styling aimed at
            // it, which is why both wrappers carry the token.
            builder.AddAttribute(6, ScopeAttribute);
            // Renders NotFoundBotones as a child component with no parameters set between
            // OpenComponent and CloseComponent, so it runs with whatever defaults it declares. The
            // scope token is not passed to it. Attributes added after OpenComponent would become
            // component parameters rather than HTML attributes, and the child renders its own tree
            // under its own scope.
            builder.OpenComponent<NotFoundBotones>(7);
            // CloseComponent must pair with OpenComponent before the enclosing elements close.
            // Nothing is added in between, so the child receives no parameters and no child
            // content from this component.
            builder.CloseComponent();
            // Closes the col-12 div opened at sequence 4. Closes run from the innermost open
            // element outward, so this must come before the row's close.
            builder.CloseElement();
            // Closes the row div opened at sequence 1. This leaves every element frame balanced,
            // as the renderer requires before it accepts the finished tree.
            builder.CloseElement();
        }
    }
}
