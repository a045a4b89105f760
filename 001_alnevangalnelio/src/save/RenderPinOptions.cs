/*
 * A plain data holder that names a file by Guid and lists the pin ids to render. PinsToRender
 * starts null until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.save
{
    public class RenderPinOptions
    {
        public Guid FileGuid { get; set; }

        public List<long> PinsToRender { get; set; }
    }
}
