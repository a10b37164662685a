// 分页：url 以 ? 或 & 结尾，page 当前页，count 总页数
function pager(url, page, count) {
    var s = "";
    if (page > 1) s += "<a href='" + url + "page=" + (page - 1) + "'>上一页</a> ";
    for (var k = 1; k <= count; k++) s += k == page ? k + " " : "<a href='" + url + "page=" + k + "'>" + k + "</a> ";
    if (page < count) s += "<a href='" + url + "page=" + (page + 1) + "'>下一页</a>";
    document.write(s);
}
