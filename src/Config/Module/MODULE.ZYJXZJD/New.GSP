<?xml version="1.0" encoding="utf-8"?>
<!-- Parameters of a new machine depreciation bill (the new-bill editor edtrSelectZYJXZJD); OK maps them into the bill. -->
<Schema>
  <Table Name="Params" Key="ParamsID">
    <Field Name="ZJRQ" Type="date" Caption="折旧日期" />
  </Table>
</Schema>
