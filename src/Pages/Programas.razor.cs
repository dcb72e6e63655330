/*
 * Renders the /Programas route as a Bootstrap tab strip with one tab per day and, under each tab,
 * that day's programs sorted by start time. OnInitializedAsync awaits ListaProgramas and stores
 * the PagePrograma in Model; while Model is null a loader is drawn, and the component renders
 * again after the await. The tab and panel of the day whose Id equals DiaHoyId get the active
 * classes, and only programs on that day are compared with the clock to be highlighted as live.
 * Each tab button finds its panel through ids built from the day's Id.
 */
#pragma warning disable 1591

namespace EvlaTo.Pages
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using EvlaTo;

    [Route("/Programas")]
    public class Programas : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<p class=\"text-center text-capitalize\">No te pierdas de lo mejor</p>\r\n");
            __builder.AddMarkupContent(1, "<h3 class=\"text-center text-capitalize\">Programas</h3>");

            // Once Model is set, both ListaProgramas and ListaDias must be non-null, since both
            // are enumerated without checks.
            if (Model != null)
            {
                // Tabs are drawn only when at least one program exists across all days; an empty
                // program list shows the notice even if ListaDias has entries.
                if (Model.ListaProgramas.Count() > 0)
                {
                    __builder.OpenElement(2, "ul");
                    __builder.AddAttribute(3, "class", "nav nav-tabs mt-5");
                    __builder.AddAttribute(4, "id", "TabProgramas");
                    __builder.AddAttribute(5, "role", "tablist");

                    // First pass over the days builds the tab buttons; the second pass below
                    // builds the matching panels in the same order.
                    foreach(var Dia in Model.ListaDias)
                    {
                        // For a day with Id 3 this gives tab3 and panel3; data-bs-target "#panel3"
                        // and aria-controls tie the button to the panel built in the second loop,
                        // so both loops must form identical ids.
                        var IdTabDia = $"tab{Dia.Id}";
                        var IdPanelDia = $"panel{Dia.Id}";

                        __builder.OpenElement(6, "li");
                        __builder.AddAttribute(7, "class", "nav-item");
                        __builder.AddAttribute(8, "role", "presentation");
                        __builder.OpenElement(9, "button");
                        // The tab whose Id equals DiaHoyId gets "active"; if no day matches, no
                        // tab starts selected.
                        __builder.AddAttribute(10, "class", "nav-link " + (Dia.Id == Model.DiaHoyId ? "active" : ""));
                        __builder.AddAttribute(11, "id", IdTabDia);
                        __builder.AddAttribute(12, "data-bs-toggle", "tab");
                        __builder.AddAttribute(13, "data-bs-target", "#" + IdPanelDia);
                        __builder.AddAttribute(14, "type", "button");
                        __builder.AddAttribute(15, "role", "tab");
                        __builder.AddAttribute(16, "aria-controls", IdPanelDia);
                        __builder.AddAttribute(17, "aria-selected", Dia.Id == Model.DiaHoyId ? "true" : "false");
                        __builder.AddContent(18, Dia.Clave);
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }

                    __builder.CloseElement();
                    __builder.OpenElement(19, "div");
                    __builder.AddAttribute(20, "class", "tab-content pt-5");
                    __builder.AddAttribute(21, "id", "CTabProgramas");

                    foreach(var Dia in Model.ListaDias)
                    {
                        var IdTabDia = $"tab{Dia.Id}";
                        var IdPanelDia = $"panel{Dia.Id}";

                        __builder.OpenElement(22, "div");
                        // "show active" makes the matching panel visible on load; the others keep
                        // only "fade" and stay hidden until their tab is clicked.
                        __builder.AddAttribute(23, "class", "tab-pane fade " + (Dia.Id == Model.DiaHoyId ? "show active" : ""));
                        __builder.AddAttribute(24, "id", IdPanelDia);
                        __builder.AddAttribute(25, "role", "tabpanel");
                        __builder.AddAttribute(26, "aria-labelledby", IdTabDia);

                        // Programs are filtered by DiaId and sorted by the full HoraInicio value,
                        // date part included; a program whose DiaId matches no day in ListaDias is
                        // never shown.
                        foreach (var Programa in Model.ListaProgramas.Where(ls => ls.DiaId == Dia.Id).OrderBy(lst => lst.HoraInicio).ToList())
                        {
                            bool ProgramaEnVivo = false;

                            // Live status is computed only for the DiaHoyId day; on other days
                            // ProgramaEnVivo stays false.
                            if (Programa.DiaId == Model.DiaHoyId)
                            {
                                // Each value is formatted with the culture's short time pattern
                                // and parsed back, which drops seconds and gives all three today's
                                // date, so the test below compares time of day only; e.g. a
                                // HoraInicio at 09:00 on any past date becomes 09:00 today.
                                DateTime HoraActual = Convert.ToDateTime(string.Format("{0:t}", DateTime.Now));
                                // This overwrites HoraInicio and HoraFin on the model object
                                // itself, so the times printed below and any later render use the
                                // rewritten values.
                                Programa.HoraInicio = Convert.ToDateTime(string.Format("{0:t}", Programa.HoraInicio));
                                Programa.HoraFin = Convert.ToDateTime(string.Format("{0:t}", Programa.HoraFin));

                                // Both ends are inclusive and HoraActual has no seconds: for 09:00
                                // to 10:00, both 09:00 and 10:00:45 count as live. A range past
                                // midnight, such as 23:00 to 01:00, has HoraFin before HoraInicio
                                // here, so this test is false at every time.
                                if (HoraActual >= Programa.HoraInicio && HoraActual <= Programa.HoraFin)
                                {
                                    ProgramaEnVivo = true;
                                }
                            }

                            __builder.OpenElement(27, "div");
                            // The live card gets dark styling; every other card is light.
                            __builder.AddAttribute(28, "class", "card " + (ProgramaEnVivo ? "text-white bg-dark" : "text-dark bg-light") + " mb-5 p-3");
                            __builder.OpenElement(29, "div");
                            __builder.AddAttribute(30, "class", "row");
                            __builder.OpenElement(31, "div");
                            __builder.AddAttribute(32, "class", "col-md-2 text-center");

                            // Non-null Imagen bytes are inlined as a base64 data URI labelled
                            // JPEG; null uses the static images/programa.jpg instead.
                            if (Programa.Imagen != null)
                            {
                                var ProgramaImagen = "data:image/jpeg;base64," + Convert.ToBase64String(Programa.Imagen);

                                __builder.OpenElement(33, "img");
                                __builder.AddAttribute(34, "src", ProgramaImagen);
                                __builder.AddAttribute(35, "class", "rounded");
                                __builder.AddAttribute(36, "style", "width: 90%");
                                __builder.CloseElement();
                            }
                            else
                            {
                                __builder.AddMarkupContent(37, "<img src=\"images/programa.jpg\" class=\"rounded\" style=\"width: 90%\">");
                            }

                            __builder.CloseElement();
                            __builder.AddMarkupContent(38, "\r\n                                ");
                            __builder.OpenElement(39, "div");
                            __builder.AddAttribute(40, "class", "col-md-10");
                            __builder.OpenElement(41, "div");
                            __builder.AddAttribute(42, "class", "row");
                            __builder.OpenElement(43, "div");
                            __builder.AddAttribute(44, "class", "col-md-6");
                            __builder.OpenElement(45, "h5");
                            __builder.AddContent(46, Programa.Locutor);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(47, "\r\n                                            ");
                            __builder.OpenElement(48, "p");
                            __builder.AddContent(49, Programa.Nombre);
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(50, "\r\n                                        ");
                            __builder.OpenElement(51, "div");
                            __builder.AddAttribute(52, "class", "col-md-6");
                            __builder.OpenElement(53, "h5");
                            // Both times use the short time pattern with a literal " a " between
                            // them, e.g. "9:00 AM a 10:00 AM" under en-US.
                            __builder.AddContent(54, Programa.HoraInicio.ToString("t") + " a " + Programa.HoraFin.ToString("t"));
                            __builder.CloseElement();

                            // The animated indicator appears only on the card flagged live above.
                            if (ProgramaEnVivo)
                            {
                                __builder.AddMarkupContent(55, "<img src=\"images/PlayMusic.gif\" style=\"width: 100px;\">");
                            }

                            // These five closes end the time column, inner row, col-md-10, outer
                            // row and card, in that order; opens and closes must stay balanced for
                            // the render tree.
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }

                        // Closes this day's tab-pane div.
                        __builder.CloseElement();
                    }

                    // Closes the tab-content container.
                    __builder.CloseElement();
                }
                else
                {
                    __builder.AddMarkupContent(56, "<div class=\"row mt-5\"><div class=\"col-md-6 offset-md-3\"><div class=\"alert alert-info alert-dismissible fade show\" role=\"alert\"><h1 class=\"fa-solid fa-circle-info\"></h1>\r\n                    <h4 class=\"alert-heading\"> Notificación:</h4>\r\n                    <hr>\r\n                    <p>Por el momento no hay nuevos programas.</p>\r\n                    <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"alert\" aria-label=\"Close\"></button></div></div></div>");
                }
            }
            else
            {
                __builder.AddMarkupContent(57, "<div class=\"row\"><div class=\"col-md-12 text-center\"><img src=\"images/loader.gif\" style=\"width: 50px;\"></div></div>");
            }
        }

        /// <summary>
        /// Null until the fetch completes; BuildRenderTree reads null as loading.
        /// </summary>
        Models.Nested.PagePrograma Model { get; set; } = null;


        /// <summary>
        /// A non-success status from ListaProgramas throws out of here and leaves Model null.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            Model = await Service.ListaProgramas();
        }

        /// <summary>
        /// Filled by dependency injection before OnInitializedAsync runs.
        /// </summary>
        [Inject] Data.Application Service { get; set; }
    }
}
#pragma warning restore 1591
